using System.Collections.Generic;

//Classes and text helpers shared by the menu and the class
public static class GlobalClasses
{
    //One course of the menu with its classes
    [System.Serializable]
    public class ClassInfo
    {
        public string idCurso;
        public string nomeCurso;
        public List<ClassDetailedInfo> infos = new List<ClassDetailedInfo>();
    }

    //One class of a course, as the api lists it
    [System.Serializable]
    public class ClassDetailedInfo : APIMenu.responseClass
    {
    }

    //Takes the <img ... /> tag out of a sentence; a sentence without one comes back as it is
    public static string ImgOnSentence(string sent)
    {
        int findImg = sent.IndexOf("<img");
        if (sent.IndexOf("src=") == -1 || findImg == -1)
            return sent;

        int end = sent.IndexOf("\" />", findImg) + 4;
        if (end < 4)
            return sent;
        return TratarTexto(sent.Remove(findImg, end - findImg));
    }

    //Turns the html of the api into rich text
    public static string TratarTexto(string texto)
    {
        texto = texto.Replace("<p>", "");
        texto = texto.Replace("</p>", "");
        texto = texto.Replace("<br />", "\n");
        texto = texto.Replace("&gt;", ">");
        texto = texto.Replace("&lt;", "<");
        texto = texto.Replace("<strong>", "<b>");
        texto = texto.Replace("</strong>", "</b>");
        texto = texto.Replace("<em>", "<i>");
        texto = texto.Replace("</em>", "</i>");
        return texto;
    }
}
