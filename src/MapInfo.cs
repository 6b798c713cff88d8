/*
 * Captures the active scene's name into SceneName at construction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MapInfo   {
    public string SceneName;
    public MapInfo() {
        SceneName = SceneManager.GetActiveScene().name;
    }
}
