/*
 * Holds session values for the rest of the app in static fields. On start it asks RobotData for
 * the login bound to this device. When a record comes back, it copies the database, user id,
 * password, unit, microphone setting and user type, picks the local or remote route, and only then
 * sets canGo, which other scripts poll. It also writes a microphone value to a text file and loads
 * PNG files into textures.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

public class ReadingFile : MonoBehaviour
{
    public enum UserType { Admin = 1, Teacher = 2, Demo = 3, PrivaLorStudent = 4, IxnenoStudent = 5 }
    public UserType userType = UserType.Demo;

    /// <summary>
    /// Fixed groupings of user types; the two lists share no member.
    /// </summary>
    public static List<UserType> StudentUsers = new List<UserType> { UserType.IxnenoStudent, UserType.PrivaLorStudent };
    public static List<UserType> AllClassesUsers = new List<UserType> { UserType.Admin, UserType.Teacher };
    public bool developing;

    public bool iplocal;
    public static string idmatricula;
    public static string senha;
    public static string iploc;
    public static string banco;
    public static string idUnit;
    public static string route;
    /// <summary>
    /// Microphone setting copied from the login; CheckMicro returns this cached value, not the file
    /// written by UpdateMicro.
    /// </summary>
    public static int micro = 0;
    private string path = "";
    public bool canGo = false;

    private string GetAndroidID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver"))
                    {
                        using (AndroidJavaClass settingsSecure = new AndroidJavaClass("android.provider.Settings$Secure"))
                        {
                            return settingsSecure.CallStatic<string>("getString", contentResolver, "android_id");
                        }
                    }
                }
            }

        }

        return "Unsupported Platform";

    }

    public static ReadingFile instance;
    private void Awake()
    {
        instance = this;
    }
    async void Start()
    {

        canGo = false;
        // The data path with the product name segment replaced by RobotIngles; UpdateMicro writes
        // its file under this path.
        path = Application.persistentDataPath.Replace(Application.productName, "RobotIngles");
        RobotData.RobotLoginData loginData = await RobotData.GetRobotLogin();
        // When the fetch returns null, no field is set and canGo stays false, so anything waiting
        // on it keeps waiting.
        if (loginData != null)
        {
            ReadingFile.banco = loginData.db;
            ReadingFile.idmatricula = loginData.idusers.ToString();
            ReadingFile.senha = loginData.password;
            ReadingFile.iploc = iplocal ? "localhost:3337" : "203.0.113.10";
            ReadingFile.idUnit = loginData.idunits.ToString();
            micro = loginData.micro;
            // The numeric type id is cast directly, so an id outside 1 to 5 gives an unnamed enum
            // value rather than an error.
            userType = (UserType)loginData.idusertype;
            if (iplocal)
                route = "http://localhost:3337";
            else
                route = "https://learning.example";
            canGo = true;
        }
    }
    public int CheckMicro()
    {
        return micro;
    }
    public void UpdateMicro(int newMic)
    {
        string p = path + "/micro.txt";
        // The file ends up holding only the new number as text; for example, 3 is written as "3".
        if (File.Exists(p))
        {
            File.Delete(p);

        }
        File.WriteAllText(p, newMic.ToString());
    }

    public static Texture2D LoadPNG(string filePath)
    {

        Texture2D tex = null;
        byte[] fileData;

        if (File.Exists(filePath))
        {
            fileData = File.ReadAllBytes(filePath);
            // Starts as a 2x2 placeholder, and LoadImage replaces that size with the image's own.
            // When the file does not exist, the method returns null.
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
        }
        return tex;
    }
}
