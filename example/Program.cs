// Starts the game as the engine would: the build's scenes, the Start scene's objects, frames until the
// next scene is loaded. Prints that scene's name; PlayerPrefs are saved at quit.
using UnityEngine;
using UnityEngine.SceneManagement;

Engine.Scenes = new[] { "Start", "Tutorial", "Menu" };
SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name != "Start") return;
    InfiniteStartScene start = new GameObject("Start Scene").AddComponent<InfiniteStartScene>();
    start.tutorialSceneName = "Tutorial";
    start.menuSceneName = "Menu";
    new GameObject("Loading Screen").AddComponent<LoadingScreen>();
};

SceneManager.LoadScene(0);
while (SceneManager.GetActiveScene().name == "Start")
{
    Engine.Frame();
}
System.Console.WriteLine(SceneManager.GetActiveScene().name);
Engine.Quit();
