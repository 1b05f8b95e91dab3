using UnityEngine;

/// <summary>
/// Keeps in PlayerPrefs, per object name, whether a level's items and enemies are gone (inactive),
/// so that a restart from a checkpoint leaves them gone.
/// </summary>
public class itemSaver : MonoBehaviour
{

    public GameObject[] items;
    public GameObject[] enemies;

    public void saveItems()
    {
        save(items, "item_");
    }

    public void saveEnemies()
    {
        save(enemies, "enemy_");
    }

    public void loadItems()
    {
        load(items, "item_");
    }

    public void loadEnemies()
    {
        load(enemies, "enemy_");
    }

    public void resetItems()
    {
        reset(items, "item_");
    }

    public void resetEnemies()
    {
        reset(enemies, "enemy_");
    }

    void save(GameObject[] objects, string prefix)
    {
        foreach (GameObject obj in objects)
        {
            PlayerPrefs.SetInt(prefix + obj.name, obj.activeSelf ? 0 : 1);
        }
    }

    void load(GameObject[] objects, string prefix)
    {
        foreach (GameObject obj in objects)
        {
            if (PlayerPrefs.GetInt(prefix + obj.name) == 1)
            {
                obj.SetActive(false);
            }
        }
    }

    void reset(GameObject[] objects, string prefix)
    {
        foreach (GameObject obj in objects)
        {
            PlayerPrefs.SetInt(prefix + obj.name, 0);
        }
    }
}
