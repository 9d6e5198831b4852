// The start: does the engine's part (scene table, frames, the player's taps and contacts) and
// prints what the game's scripts do, from the main menu through level 1 to level 2's intro.
using MadLevelManager;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

Scenes.Register();
// LoadScene only queues the name. Engine.Step builds the scene at the start of the next frame, so
// each load is followed by Run before anything in it is looked up.
SceneManager.LoadScene("MainMenu");
Scenes.Run(1);

Say("The player presses Play on the main menu.");
GameObject.Find("MainMenu").GetComponent<MainMenu>().Play();
Scenes.Run(1);

Say("The player picks level 1.");
// Sets MadLevel.currentLevelName to "1" and queues that level's scene, which is LevelIntro in the
// list that Scenes.Register fills.
MadLevel.LoadLevelByName("1");
Scenes.Run(1);
Say("Instructions shown: " + (GameObject.Find("Level 1 Instructions") != null ? "level 1" : "none"));

Say("The player presses Play on the intro.");
GameObject.Find("LoadScene").GetComponent<LoadScene>().Play();
Scenes.Run(1);
Say("Level 1 active: " + (GameObject.Find("Level 1") != null));

Scenes.Run(2.5f);
GameObject mom = GameObject.Find("Mom");
// The stub Animator and NavMeshAgent only report the last Play name and destination that the
// scripts set; nothing moves Mom.
Say("Mom plays " + mom.GetComponent<Animator>().state + " toward " + mom.GetComponent<NavMeshAgent>().destination);

Say("Mom reaches her way point.");
// SendMessage stands in for the physics contact. It calls OnTriggerEnter with the way point's
// collider on each of Mom's scripts, and does nothing if Mom is inactive.
mom.SendMessage("OnTriggerEnter", GameObject.Find("Mom Way").GetComponent<Collider>());
Say("Mom plays " + mom.GetComponent<Animator>().state);
Scenes.Run(1.5f);
GameObject car = GameObject.Find("Car");
// Reads the kept reference, because GameObject.Find skips inactive objects and would return null
// once Mom is deactivated.
Say("Mom still in the scene: " + mom.activeInHierarchy + "; car controls on: " + GameObject.Find("RCC Canvas").GetComponent<Canvas>().enabled
    + "; car kinematic: " + car.GetComponent<Rigidbody>().isKinematic);

Say("The player drives the car into the parking spot.");
GameObject spot = GameObject.Find("Parking Spot");
car.SendMessage("OnTriggerEnter", spot.GetComponent<Collider>());
Scenes.Run(1.5f);
Say("Car kinematic: " + car.GetComponent<Rigidbody>().isKinematic + "; spot shown: " + spot.GetComponent<MeshRenderer>().enabled
    + "; car controls on: " + GameObject.Find("RCC Canvas").GetComponent<Canvas>().enabled);
Scenes.Run(5);

Say("Level 1 completed: " + MadLevelProfile.IsCompleted("1") + "; current level: " + MadLevel.currentLevelName + "; scene: " + Engine.scene);
Say("Instructions shown: " + (GameObject.Find("Level 2 Instructions") != null ? "level 2" : "none"));

static void Say(string line)
{
    System.Console.WriteLine("> " + line);
}
