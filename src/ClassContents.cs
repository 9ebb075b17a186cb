/*
 * Serializable record of a class id, its JSON content and homework flag.
 */
using Newtonsoft.Json;
#pragma warning disable 0219

[System.Serializable]
public class ClassContents
{
    public string idClass;
    public string contentJson;
    public bool isHomework;

}
