/*
 * Inspector-editable data for one dialog character: display name, portrait sprite and the orgLeft
 * side flag.
 */
using UnityEngine;

[System.Serializable]
public class A10D1CharacterClass
{
    public string charName;
    public Sprite charImg;
    public bool orgLeft;

}
