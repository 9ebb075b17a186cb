using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using System.IO;

/// <summary>
/// Gerencia o CASH no dispositivo salvando arquivos no diretorio escolhido, tambem é possivel recuperar de todos
/// </summary>
public class CacheController : MonoBehaviour
{
    public static CacheController instance;
    public string path;
    JsonSerializer serializer = new JsonSerializer();



    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        path = Application.persistentDataPath;
    }



    /// <summary>
    /// Verifica se ja existe o arquivo salvo
    /// </summary>
    /// <param name="file">Local do arquivo a ser pesquisado</param>
    /// <returns>Se existe ou nao o arquivo</returns>
    public bool HasFile(string file)
    {
        if (File.Exists(path + "/" + file)) return true;
        else
            return false;
    }


    /// <summary>
    /// Responsavel pelo save dos arquivos Baixados
    /// </summary>
    /// <param name="info"> Lista de conteudo do Json pai, para ser iterada e salva as variaveis do filho
    /// </param>
    /// <param name="filePath"> local do arquivo a ser Salvo ( endereço + nome)
    /// </param>
    public void SaveCache (List<ClassContents> info, string filePath)
    {
        StreamWriter file = File.CreateText(path + "/" + filePath);
        serializer.Serialize(file, info);
        file.Close();
    }


    /// <summary>
    /// Responsavel pelo Load dos arquivos Baixados
    /// </summary>
    /// <param name="filePath"> local do arquivo a ser lido ( endereço + nome)
    /// </param>
    /// <returns>Retorna uma lista com todos os dados do Json que estava no arquivo</returns>
    public List<ClassContents> LoadCache(string filePath)
    {
        using (StreamReader file = File.OpenText(path + "/" + filePath))
        {
            return (List<ClassContents>) serializer.Deserialize(file, typeof(List<ClassContents>));
        }
    }

}
