/*
 * A panel for jumping to another lesson step after a password check. A correct password opens the
 * panel and shows the current step's number, description and type name. AddValue moves the step
 * only within GeneralScript's etapa array. SkipProgress sends the chosen step to the API and then
 * reloads the DoingClass scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System.Text;

public class StepSkipController : MonoBehaviour
{

    [SerializeField]
    private int actualStep = 0;
    public InputField inputPassword;

    //Text and states get
    public Text txtNbr, txtNomeEtapa, txtTipo;
    private GeneralScript general;

    void SetText()
    {
        // general is only assigned after a correct password, so SetText and AddValue rely on
        // EnterPassword having succeeded first.
        txtNomeEtapa.text = general.etapa[actualStep].description;
        txtTipo.text = StepsShow_Control.instance.SearchForType(general.etapa[actualStep].type).nameToShow;
        txtNbr.text = (actualStep + 1).ToString();
    }
    public void AddValue(int add)
    {
        int nextnbr = actualStep + add;
        if (nextnbr >= 0)
        {
            if (nextnbr < general.etapa.Length)
            {
                actualStep = nextnbr;
                SetText();
            }
        }
    }
    public void EnterPassword()
    {
        //Only the SHA-256 hash of the password is kept
        string pw = System.BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(inputPassword.text))).Replace("-", "");
        // The input is hashed as UTF-8 with SHA-256 and compared as uppercase hex without dashes;
        // a mismatch destroys the whole panel.
        if (pw == "6D3BFD1083FE3421EB5CC5CB478923C75D4CA6A4AA0165BA4CF861E68458617F")
        {
            GetComponent<Animator>().SetTrigger("open");
            general = GeneralScript.instance;
            SetText();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    public void CancelNQuit()
    {
        Destroy(this.gameObject);
    }
    public void SkipProgress()
    {
        StartCoroutine(SkipProgressCor());
    }

    private IEnumerator SkipProgressCor()
    {
        ApiClass api = ApiClass.instance;

        Debug.Log("Updating");
        api.updateStep.actualexercise = actualStep;


        // The scene reload waits until the update coroutine has finished.
        yield return StartCoroutine(api.updateStepClass());
        //Load the original scene again
        SceneManager.LoadSceneAsync("DoingClass", LoadSceneMode.Single);
    }
}
