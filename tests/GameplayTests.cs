/*
 * Tests for the gameplay scripts. Each test builds a small scene of GameObjects, fills in the
 * script's fields, advances simulated time with Run and delivers trigger messages with Contact. It
 * then checks active flags, animator states, texts and saved PlayerPrefs. Reports reach the
 * inherited successes counter only through the listener that Controller attaches, so any test that
 * expects a success calls Controller first. Because the tests share static engine state, they run
 * one at a time.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// Jobs 8 to 18: each script in a small scene as the game's scene holds it.
public class GameplayTests : SceneTest
{
    /// <summary>
    /// Counts OnColideCar invocations from every car that Car builds within one test, so checks on
    /// it are running totals across several contacts.
    /// </summary>
    int collided;

    /// <summary>
    /// Sends the named message to the target's GameObject with a Collider newly added to other, so
    /// the receiver sees other as the object it touched. Each call adds a further Collider to
    /// other.
    /// </summary>
    static void Contact(Component target, GameObject other, string message = "OnTriggerEnter")
    {
        target.gameObject.SendMessage(message, other.AddComponent<Collider>());
    }

    /// <summary>
    /// Creates a fresh GameObject under the given name and returns the new component, which keeps
    /// setup to one line per object.
    /// </summary>
    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Turns each name into an inactive GameObject through Inactive, in the same order, so index i
    /// of the result matches index i of the names.
    /// </summary>
    static GameObject[] Off(params string[] names)
    {
        return System.Array.ConvertAll(names, Inactive);
    }

    // Runs until just before a report that is due in the given seconds, then just past it.
    void SuccessIn(float seconds)
    {
        // For example, SuccessIn(4) runs 3.9 s and expects no report yet, then runs to 4.1 s and
        // expects exactly one.
        Run(seconds - 0.1f);
        Assert.Equal(0, successes);
        Run(0.2f);
        Assert.Equal(1, successes);
    }

    [Fact]
    public void LevelSettingStartsLateMovesThePlayerAndReportsSuccess()
    {
        Controller();
        LevelSetting setting = Make<LevelSetting>("Level Setting");
        setting.TimeDelay = 3;
        setting.SuccessTime = 4;
        setting.PlayerC = new GameObject("Player").transform;
        int started = 0;
        setting.onStartGame.AddListener(() => started++);
        // With TimeDelay 3, onStartGame must not fire by 2.9 s but must fire by 3.1 s.
        Run(2.9f);
        Assert.Equal(0, started);
        Run(0.2f);
        Assert.Equal(1, started);
        Transform mark = new GameObject("Mark").transform;
        mark.position = new Vector3(1, 2, 3);
        // SetPosition must copy the mark's world position onto PlayerC.
        setting.SetPosition(mark);
        Assert.Equal(mark.position, setting.PlayerC.position);
        // SuccessFunc starts the report, and SuccessIn(4) checks that it arrives on the
        // SuccessTime of 4 seconds.
        setting.SuccessFunc();
        SuccessIn(4);
    }

    ParkCar Car(bool final, float delay)
    {
        // Builds a ParkCar with a Rigidbody, an inactive MeatingSecne, a hidden meeting image and
        // two cameras. The RCC camera carries a vThirdPersonCamera so that scenes can switch it
        // off.
        ParkCar car = Make<ParkCar>("Car");
        car.gameObject.AddComponent<Rigidbody>();
        car.IsCmpleteLevel = final;
        car.DealyTime = delay;
        car.MeatingSecne = Inactive("Meeting");
        car.meatingImg = Make<Canvas>("Meeting Image").gameObject;
        car.meatingImg.SetActive(false);
        car.camc = Make<Camera>("Scene Camera").gameObject;
        car.RCCCam = Make<Camera>("RCC Camera").gameObject;
        car.RCCCam.AddComponent<vThirdPersonCamera>();
        // Each car's collision event feeds the shared collided counter.
        car.OnColideCar.AddListener(() => collided++);
        return car;
    }

    static GameObject Spot(string name, string tag = "Untagged")
    {
        GameObject spot = new GameObject(name);
        spot.tag = tag;
        // A spot is named, optionally tagged and given a MeshRenderer, and the car reacts to its
        // name or tag.
        spot.AddComponent<MeshRenderer>();
        return spot;
    }

    [Fact]
    public void OtherParkingSpotShowsTheMeetingBeforeSuccess()
    {
        Controller();
        ParkCar car = Car(false, 5);
        Contact(car, Spot("Spot", "Park"));
        // With DealyTime 5, the meeting scene and image are expected to be shown by 6.1 s, and the
        // scene camera to be off.
        Run(6.1f);
        Assert.True(car.MeatingSecne.activeSelf && car.meatingImg.activeSelf);
        Assert.False(car.camc.activeSelf);
        // The report follows 49.9 s after that, within the 0.1 s window, and the meeting image is
        // hidden again by then.
        SuccessIn(49.9f);
        Assert.False(car.meatingImg.activeSelf);
    }

    [Fact]
    public void NamedPlacesEachDoTheirPart()
    {
        GameControllerC game = Controller();
        // The first four cars hit spots told apart by the Finish tag or by the names ParkHome,
        // ParkVolley and ParkJ.
        Contact(Car(true, 0), Spot("Goal", "Finish"));
        Contact(Car(true, 0), Spot("ParkHome"));
        Contact(Car(true, 0), Spot("ParkVolley"));
        ParkCar j = Car(true, 0);
        Contact(j, Spot("ParkJ"));
        // Each of those four contacts raises OnColideCar once, and together they leave the
        // controller's PlayerIndex at 1.
        Assert.Equal((4, 1), (collided, game.PlayerIndex));
        Assert.True(j.MeatingSecne.activeSelf);
        Assert.False(j.RCCCam.activeSelf);

        ParkCar show = Car(true, 0);
        show.camc.SetActive(false);
        Contact(show, Spot("ShowRoom"));
        // The ShowRoom contact turns the scene camera back on between 0.9 s and 1.1 s.
        Run(0.9f);
        Assert.False(show.camc.activeSelf);
        Run(0.2f);
        Assert.True(show.camc.activeSelf);

        // The Pet Scene contact acts on the object tagged Player, so one is made before that
        // contact.
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        ParkCar pet = Car(true, 0);
        Contact(pet, Spot("Pet Scene"));
        // About 1 s after the Pet Scene contact, the meeting scene is shown, and the third-person
        // camera and the player are off.
        Run(1.1f);
        Assert.True(pet.MeatingSecne.activeSelf);
        Assert.False(pet.RCCCam.GetComponent<vThirdPersonCamera>().enabled || player.activeSelf);

        ParkCar friend = Car(true, 0);
        Contact(friend, Spot("FriendHome"));
        // The FriendHome contact clears the scene camera's culling mask at once.
        Assert.Equal(0, friend.camc.GetComponent<Camera>().cullingMask);
        // The report is due 3 s after the FriendHome contact. Across the ShowRoom, Pet Scene and
        // FriendHome contacts, the collision count rises by exactly one, from 4 to 5.
        SuccessIn(3);
        Assert.Equal(5, collided);
    }

    [Fact]
    public void ShowroomWrapsAndHandsOverTheBoughtCar()
    {
        GerageScene shop = Make<GerageScene>("Garage");
        shop.Cars = Off("Jeep", "Van", "Coupe");
        shop.Car_active = Off("Drive Jeep", "Drive Van", "Drive Coupe");
        shop.Cam_Active = Off("Cam Jeep", "Cam Van", "Cam Coupe");
        shop.priceCar = new[] { 100, 200, 300 };
        shop.limitIndex = 2;
        shop._priceCar = Make<Text>("Price");
        shop.FadeCanvas = Inactive("Fade");
        shop.CamScene = new GameObject("Showroom Camera");
        shop.CanvasScene = new GameObject("Showroom Canvas");
        shop.RccCanvas = Make<Canvas>("RCC");
        shop.RccCanvas.enabled = false;
        // A short run lets the shop set itself up before the buttons are pressed.
        Run(0.1f);
        // Back from the first car wraps to limitIndex 2, the Coupe, showing "$ 300" and hiding the
        // Jeep.
        shop.Back();
        Assert.Equal("$ 300", shop._priceCar.text);
        Assert.False(shop.Cars[0].activeSelf);
        // Two Next presses go from 2 to 0 and then to 1, the Van at "$ 200".
        shop.Next();
        shop.Next();
        Assert.Equal("$ 200", shop._priceCar.text);
        shop.BuyPlayer();
        // After BuyPlayer, Next leaves carIndex at 1, and the purchase is saved under the car's
        // name "Van" and under MNumber.
        shop.Next();
        Assert.Equal((1, 1, 1), (shop.carIndex, PlayerPrefs.GetInt("Van"), PlayerPrefs.GetInt("MNumber")));
        // By 1.1 s the showroom camera is off and the Van's drive object, its camera and the RCC
        // canvas are on.
        Run(1.1f);
        Assert.False(shop.CamScene.activeSelf || shop.Car_active[0].activeSelf);
        Assert.True(shop.Car_active[1].activeSelf && shop.Cam_Active[1].activeSelf && shop.RccCanvas.enabled);
    }

    [Fact]
    public void PetShopWrapsSavesThePetAndDressesThePlayer()
    {
        Controller();
        // The material names are the keys under which a bought pet is saved.
        Material[] pets = { new Material { name = "Cat" }, new Material { name = "Dog" }, new Material { name = "Parrot" } };
        InApp shop = Make<InApp>("Pet Shop");
        shop.playerMesh = Make<SkinnedMeshRenderer>("Pet");
        shop.Playermaterial = pets;
        shop.PurchasePrice = new[] { 10, 20, 30 };
        shop.NamePet = new[] { "Tom", "Rex", "Polly" };
        shop.AgePet = new[] { "1", "2", "3" };
        shop.LimitIndex = 2;
        shop._Purchasetext = Make<Text>("Price");
        shop._PetAge = Make<Text>("Age");
        shop._PetName = Make<Text>("Name");
        shop.OutScene = Inactive("Out");
        shop.CanvasFade = Inactive("Fade");
        shop.PetScene1 = new GameObject("Pet Scene");
        shop.cam = new GameObject("Camera");
        Run(0.1f);
        // Back from the first pet wraps to index 2, so price, name and age all come from index 2.
        shop.Back();
        Assert.Equal(("$ 30", "Polly", "3"), (shop._Purchasetext.text, shop._PetName.text, shop._PetAge.text));
        shop.Next();
        shop.Next();
        Run(0.1f);
        Assert.Equal(("$ 20", "Rex", pets[1]), (shop._Purchasetext.text, shop._PetName.text, shop.playerMesh.material));
        // Buying Rex saves the key "Dog", which is the name of pets[1], so the saved key comes
        // from the material and not from the pet's name.
        shop.BuyPlayer();
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Dog"), PlayerPrefs.GetInt("MNumber")));
        Run(2.1f);
        Assert.True(shop.OutScene.activeSelf);
        Assert.False(shop.cam.activeSelf || shop.PetScene1.activeSelf);
        SuccessIn(2.9f);

        // A later MatPlayer reads the saved choice and puts pets[1] on its own mesh.
        MatPlayer player = Make<MatPlayer>("Player");
        player.playerMesh = Make<SkinnedMeshRenderer>("Player Mesh");
        player.Playermaterial = pets;
        Run(0.1f);
        Assert.Equal(pets[1], player.playerMesh.material);
        // Registering MainMenu lets Home load it, and Engine.scene reports the loaded name.
        Engine.scenes["MainMenu"] = () => { };
        shop.Home();
        Run(0.1f);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void ShopVisitWalksTurnsTalksAndReportsSuccess()
    {
        Controller();
        JShop buyer = Make<JShop>("Buyer");
        Animator anim = buyer.gameObject.AddComponent<Animator>();
        NavMeshAgent agent = buyer.gameObject.AddComponent<NavMeshAgent>();
        buyer.Ways = new[] { new GameObject("Way 0").transform, new GameObject("Way 1").transform };
        buyer.Ways[1].position = new Vector3(0, 0, 9);
        buyer.Seller1 = new GameObject("Seller").transform;
        buyer.Seller1.position = new Vector3(5, 0, 0);
        GameObject[] images = Off("Our Ins", "Seller Ins", "Ins Image", "Seller Image");
        (buyer.ourIns, buyer.sellerIns, buyer.InsImage, buyer.sellerImage) = (images[0], images[1], images[2], images[3]);
        // Walking starts between 1.6 s and 1.7 s, and no animator state is set before then.
        Run(1.6f);
        Assert.Null(anim.state);
        Run(0.1f);
        Assert.Equal("Walk", anim.state);
        Contact(buyer, buyer.Ways[0].gameObject);
        Assert.Equal("Idle", anim.state);
        Quaternion r = buyer.transform.rotation;
        // This is a 90° turn about Y, which is the heading from the origin toward the seller at
        // (5, 0, 0).
        Assert.Equal((0, 0.7071, 0, 0.7071), (r.x, System.Math.Round(r.y, 4), r.z, System.Math.Round(r.w, 4)));
        // After about 6 s of idling, the buyer walks on with Way 1 as its agent's destination.
        Run(6.1f);
        Assert.Equal(("Walk", buyer.Ways[1].position), (anim.state, agent.destination));
        Contact(buyer, buyer.Ways[1].gameObject);
        Assert.True(buyer.sellerIns.activeSelf && buyer.sellerImage.activeSelf);
        // The talk, with its instruction images, begins about 2 s after the seller's images
        // appear.
        Run(2.1f);
        Assert.Equal("Talk1", anim.state);
        Assert.True(buyer.InsImage.activeSelf && buyer.ourIns.activeSelf);
        // The report comes 24.9 s later, and the instruction and seller images are hidden by then.
        SuccessIn(24.9f);
        Assert.False(buyer.InsImage.activeSelf || buyer.sellerImage.activeSelf);
    }

    [Fact]
    public void VolleyballPlaysTheBallAndSwapsThePlayers()
    {
        Controller();
        VolleyPlayer player = Make<VolleyPlayer>("Player");
        Animator anim = player.gameObject.AddComponent<Animator>();
        GameObject[] off = Off("New Man", "Fade", "End Camera");
        (player.newMan, player.fadCanvas, player.camEnd) = (off[0], off[1], off[2]);
        (player.oldman, player.camc, player.thirdman) = (new GameObject("Old Man"), new GameObject("Camera"), new GameObject("Third Man"));
        GameObject ball = new GameObject("Sphere");
        // A contact with an object not named Sphere leaves the animator untouched.
        Contact(player, new GameObject("Net"));
        Assert.Null(anim.state);
        Contact(player, ball);
        Assert.Equal("Volley", anim.state);
        // Leaving the ball switches the animator state from Volley to Idle1.
        Contact(player, ball, "OnTriggerExit");
        Assert.Equal("Idle1", anim.state);
        // NewFunc swaps to the new man and the end camera about 1 s later and turns the old
        // cameras and men off. The report follows 4.9 s after that.
        player.NewFunc();
        Run(1.1f);
        Assert.True(player.newMan.activeSelf && player.camEnd.activeSelf);
        Assert.False(player.oldman.activeSelf || player.camc.activeSelf || player.thirdman.activeSelf);
        SuccessIn(4.9f);
    }

    [Fact]
    public void EndScenePutsTheFamilyOnTheirMarks()
    {
        Controller();
        EndScene end = Make<EndScene>("End Scene");
        end.TimeDelay = 3;
        // SceneFunc is hooked to onStartScene here, so the placement happens when the scene
        // starts.
        end.onStartScene.AddListener(end.SceneFunc);
        (end.Mom, end.Girl, end.Boy) = (Make<Animator>("Mom").transform, Make<Animator>("Girl").transform, Make<Animator>("Boy").transform);
        (end.MomPos, end.GirlPos, end.BoyPos) = (new GameObject("1").transform, new GameObject("2").transform, new GameObject("3").transform);
        end.GirlPos.position = new Vector3(1, 0, 0);
        // (0, 1, 0, 0) is a 180° turn about Y, so the check covers rotation as well as position.
        end.BoyPos.rotation = new Quaternion(0, 1, 0, 0);
        Run(0.1f);
        Assert.Equal((end.GirlPos.position, end.BoyPos.rotation), (end.Girl.position, end.Boy.rotation));
        Assert.Equal(("Talk", "Cheer"), (end.Mom.GetComponent<Animator>().state, end.Boy.GetComponent<Animator>().state));
        // The report is due TimeDelay seconds after this point.
        SuccessIn(3);
    }

    [Fact]
    public void WalkerStopsAtWay()
    {
        Walking walker = Make<Walking>("Walker");
        Animator anim = walker.gameObject.AddComponent<Animator>();
        walker.gameObject.AddComponent<NavMeshAgent>();
        walker.Way = new GameObject("Way").transform;
        walker.Way.position = new Vector3(3, 0, 3);
        Run(0.1f);
        Assert.Equal(walker.Way.position, walker.agent.destination);
        // Touching anything other than its Way leaves the agent moving.
        Contact(walker, new GameObject("Tree"));
        Assert.False(walker.agent.isStopped);
        Contact(walker, walker.Way.gameObject);
        Assert.Equal((true, "Idle"), (walker.agent.isStopped, anim.state));
    }

    [Fact]
    public void DoorsOpenForThePlayerOnly()
    {
        Animator door = Make<Animator>("Door");
        door.gameObject.AddComponent<SetRotation>();
        Animator open = Make<Animator>("Open Door");
        // Only a door with OnStartAnim set opens on its own at start.
        open.gameObject.AddComponent<SetRotation>().OnStartAnim = true;
        Run(0.1f);
        Assert.Equal((null, "Open"), (door.state, open.state));
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        // Objects without the Player tag neither open a door nor close it on exit.
        Contact(door, new GameObject("Dog"));
        Assert.Null(door.state);
        Contact(door, player);
        Assert.Equal("Open", door.state);
        Contact(door, new GameObject("Cat"), "OnTriggerExit");
        Assert.Equal("Open", door.state);
        Contact(door, player, "OnTriggerExit");
        Assert.Equal("Close", door.state);
    }

    [Fact]
    public void RotationFollowsTimeNotFrames()
    {
        RotateObjectC spinner = Make<RotateObjectC>("Spinner");
        spinner.rotateY = 90;
        // The frames are uneven but total 1.0 s, so the result depends only on elapsed time.
        foreach (float frame in new[] { 0.1f, 0.1f, 0.3f, 0.25f, 0.25f })
        {
            Engine.Step(frame);
        }
        Quaternion r = spinner.transform.rotation;
        // With rotateY at 90, one second gives 90° about Y, and sin 45° rounds to 0.7071.
        Assert.Equal((0, 0.7071, 0, 0.7071), (r.x, System.Math.Round(r.y, 4), r.z, System.Math.Round(r.w, 4)));
    }
}
