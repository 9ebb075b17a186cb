/*
 * Talks to the login server on behalf of this device, identified by its Android ID. GetRobotLogin
 * posts the ID with HttpClient and returns the first record of the JSON array reply, or null on
 * any failure; ReadingFile awaits it at start. RegisterRobotLogin and RegisterRobotMicro are
 * coroutines that post form fields with UnityWebRequest and only log the outcome. The host is
 * re-read from ReadingFile's iplocal flag on every access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

public class RobotData : MonoBehaviour
{
    /// <summary>
    /// Shape of one login record in the server reply; Json.NET fills these properties by name.
    /// </summary>
    public class RobotLoginData
    {
        public string robot_id { get; set; }
        public int idunits { get; set; }
        public string db { get; set; }
        public int idusers { get; set; }
        public string password { get; set; }
        public int idusertype { get; set; }

        public int micro { get; set; }
    }

    /// <summary>
    /// A single client shared by every GetRobotLogin call rather than one created per request.
    /// </summary>
    private static readonly HttpClient httpClient = new HttpClient();
    /// <summary>
    /// Falls back to the remote host when ReadingFile has no instance yet, because the
    /// null-conditional then yields null, which is not equal to true.
    /// </summary>
    private static string Host { get { return ReadingFile.instance?.iplocal == true ? "http://localhost:3337" : "https://learning.example"; } }

    void Start()
    {
    }

    void Update()
    {

    }

    /// <summary>
    /// Reads the secure ANDROID_ID setting through the Java bridge. On any other platform it
    /// returns the same fixed text, so every non-Android device sends the same robot id.
    /// </summary>
    public static string GetAndroidID()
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

    /// <summary>
    /// Sends the full login record keyed by this device's ID. The coroutine yields until the
    /// request completes and treats only status 200 as success.
    /// </summary>
    public static IEnumerator RegisterRobotLogin(int idUsers, int idUnits, int idUserType, string password, string db, int micro)
    {
        string apiUrl = Host + "/api/users/loginzoerobot";

        WWWForm form = new WWWForm();
        form.AddField("robot_id", GetAndroidID());
        form.AddField("idusers", idUsers);
        form.AddField("idunits", idUnits);
        form.AddField("idusertype", idUserType);
        form.AddField("password", password);
        form.AddField("db", db);
        form.AddField("micro", micro.ToString());

        using (UnityWebRequest request = UnityWebRequest.Post(apiUrl, form))
        {
            // Sets form encoding explicitly, matching the field-only body.
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            yield return request.SendWebRequest();

            if (request.responseCode == 200)
            {
                Debug.Log("Login registrado com sucesso!");
            }
            else
            {
                Debug.LogError("Erro ao registrar login: " + request.error);
            }
        }
    }

    /// <summary>
    /// Updates only the microphone value for this device, using the same request and logging
    /// pattern.
    /// </summary>
    public static IEnumerator RegisterRobotMicro(string micro)
    {

        string apiUrl = Host + "/api/users/updatezoerobotmicro";

        WWWForm form = new WWWForm();
        form.AddField("robot_id", GetAndroidID());
        form.AddField("micro", micro);


        using (UnityWebRequest request = UnityWebRequest.Post(apiUrl, form))
        {
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            yield return request.SendWebRequest();

            if (request.responseCode == 200)
            {
                Debug.Log("Microfone atualizado com sucesso!");
            }
            else
            {
                Debug.LogError("Erro ao atualizar microfone: " + request.error);
            }
        }
    }
    public static async Task<RobotLoginData> GetRobotLogin()
    {
        string apiUrl = Host + "/api/users/getloginzoerobot";

        // Obtém o Android ID do robô
        string robotId = GetAndroidID();

        // Criando dados do formulário
        Dictionary<string, string> formData = new Dictionary<string, string>
    {
        { "robot_id", robotId }
    };

        // The form content is disposed after the reply body has been read.
        using (var content = new FormUrlEncodedContent(formData))
        {
            // Network errors, unreadable bodies and JSON parse failures are all caught and logged,
            // and the method then returns null.
            try
            {
                // Enviar requisição POST
                HttpResponseMessage response = await httpClient.PostAsync(apiUrl, content);
                string jsonResponse = await response.Content.ReadAsStringAsync();

                Debug.Log("📩 Resposta: " + (int)response.StatusCode);

                if (response.IsSuccessStatusCode)
                {
                    // Converter JSON para lista de objetos
                    var parsedResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<RobotLoginData[]>(jsonResponse);
                    var loginData = parsedResponse.ToList();

                    if (loginData != null && loginData.Count > 0)
                    {

                        // Only the first record is used; any further records for the same device
                        // are ignored.
                        var firstLogin = loginData[0];

                        Debug.Log($"✅ Robot ID: {firstLogin.robot_id}");
                        Debug.Log($"✅ Usuário ID: {firstLogin.idusers}");
                        Debug.Log($"✅ Unidade ID: {firstLogin.idunits}");
                        Debug.Log($"✅ Banco: {firstLogin.db}");
                        Debug.Log($"✅ Tipo de Usuário: {firstLogin.idusertype}");


                        return firstLogin;
                    }
                    else
                    {
                        Debug.LogWarning("⚠️ Nenhum dado encontrado para este robô.");
                    }
                }
                else
                {
                    Debug.LogError("❌ Erro ao buscar login: " + response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("🚨 Exceção ao buscar login: " + e.Message);
            }
        }
        // Reached on a non-success status, an empty array or an exception.
        return null;
    }
}
