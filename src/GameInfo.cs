/*
 * Holds a minigame's display name, description, music choice and optional tutorial prefab, read
 * from its Info prefab.
 */
using UnityEngine;
#pragma warning disable 0219, 0649
public class GameInfo : MonoBehaviour
{

    public string gameName;
    public string gameDesc;
    public Music music;
    public GameObject tutorial = null;

    /// <summary>
    /// Names map to clips under Resources "GamesSong/"; GameControl skips music only for nenhuma.
    /// </summary>
    public enum Music
    {
        jazzy,
        sunny,
        clearDay,
        retroSoul,
        nenhuma,
        xmas,
        kazoo,
        guitar2,
        jazz,
        eletro,
        drums,
        ukelele,
        goodday,
        none,
    }
}
