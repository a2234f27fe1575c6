/*
 * Keeps one loading screen across scenes. Activate shows it and loads a scene, and every later
 * scene load hides it again; duplicate instances destroy themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    public static LoadingScreen instance;

    public GameObject screen;

    void Awake()
    {
        if (instance)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
        // Only the kept instance subscribes, so the handler is added once.
        SceneManager.sceneLoaded += (scene, mode) => { if (screen) screen.SetActive(false); };
    }

    public void Activate(string sceneName)
    {
        if (screen) screen.SetActive(true);
        SceneManager.LoadScene(sceneName);
    }
}
