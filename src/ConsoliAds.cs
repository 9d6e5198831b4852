/*
 * Defines ad format codes and banner and native ad network identifiers as enums, each member
 * pinned to an explicit integer value.
 */
using UnityEngine;

public enum AdFormat
{
	INTERSTITIAL = 1,
	VIDEO = 2,
	REWARDED = 3,
	BANNER = 4,
	POPUP = 5,
	OFFERWALL = 6,
	NATIVE = 7
}


public enum AdNetworkNameBanner
{
	NONE = -1,
	ADMOBBANNER = 28,
	APPLOVINBANNER = 42,
	FACEBOOKBANNER = 43,
	INMOBIBANNERAD = 49,
	MYTARGETBANNERAD = 53,
}

public enum AdNetworkNameNative
{
	ADMOBNATIVEAD = 27,
	FACEBOOKNATIVE = 44
}
