/*
 * Reads a timed subtitle text asset into a list and shows each entry while an audio source plays
 * through its time window. Start reloads the asset from Resources by name, parses it with GetText
 * and clears the display. Update then walks subList in order against the source's playback time.
 * When playback stops, it clears the text, enables the button and rewinds to the first entry.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Subtitle
{
    public float timeStart;
    public float timeStop;
    public string content;
}
public class SubtitleSystem : MonoBehaviour
{

    public TextAsset subtitleFile;
    private StreamReader reader;

    public SubtitleManager subManager;
    public AudioSource aSource;

    private float playTime;
    private int index;
    private int lineInBlock;
    
    public Animator ani_mate;
    public GameObject button;

    [SerializeField]
    public List<Subtitle> subList = new List<Subtitle>();

    private int subtitleIndex = 0;


    void Start()
    {
        button.SetActive(false); 
        Debug.Log(subtitleFile.name); 
        // The asset is looked up again by name, so it must sit in a Resources folder; otherwise
        // the result is null and the error text is shown.
        subtitleFile  = Resources.Load(subtitleFile.name) as TextAsset; 

        if (subtitleFile == null) 
        { subManager.showText("Error loading Subtitles File"); 
        Debug.Log("Error Loading Subtitles File"); } 
        else { subManager.showText("I'm able to set subtitles"); 
        Debug.Log("I'm able to set subtitles"); }

        if (subtitleFile != null) GetText();
        subManager.hideText();
    }

    void Update()
    {        
        if(aSource.isPlaying)
        {
            // Entries are consumed strictly in list order, so the file's entries must be sorted by
            // start time.
            if (subtitleIndex < subList.Count)
            {
                Debug.Log(aSource.time);
                
                float currentTime = aSource.time;

                if(currentTime >= subList[subtitleIndex].timeStart && currentTime < subList[subtitleIndex].timeStop)
                {
                    subManager.showText(subList[subtitleIndex].content);
                }

                if(currentTime >= subList[subtitleIndex].timeStop)
                {
                    subManager.hideText();
                    subtitleIndex++;
                }
            }
            else
            {
                subtitleIndex = 0;
            }
        }
        else
        {
            subManager.hideText();
            // This branch also runs on frames before playback begins, so the button is enabled
            // whenever the source is not playing.
            button.SetActive(true);
            subtitleIndex = 0;
        }
    }

    private float ParseTime(string time)
    {
        float value = 0;
        float sum= 0;
        // Parts are read as hours, minutes and seconds in that order: "00:01:05.5" gives 0 + 60 +
        // 5.5 = 65.5, while "1:30" is taken as 1 hour 30 minutes, 5400. Negative parts add nothing
        // and parts past the third are ignored.
        string[] parts= time.Split(':');
        for(int i=0;i<parts.Length;i++)
        {
          value = float.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
          if(i == 0)
          {
              if(value >= 0)
              {
                  value*=60*60;
                  sum+=value;
                  value=0;
              }
          }else if(i == 1)
          {
              if(value >= 0)
              {
                  value*=60;
                  sum+=value;
                  value=0;
              }
          }else if(i == 2)
          {
              if(value >= 0)
              {
                  sum+=value;
                  value=0;
              }
          }          
        }
        return sum;
    }

    private void GetText()
    {
        reader = new StreamReader(new MemoryStream(subtitleFile.bytes));
        // Each block is an index line, a start/stop line split on '/', and a content line, then a
        // blank line that moves to the next entry. For example, "1", "00:00:01/00:00:03.5",
        // "Hello" gives an entry from 1 to 3.5 seconds; further non-blank lines in a block are
        // skipped.
        while (!reader.EndOfStream)
        {
            string inputLine = reader.ReadLine();
            if(!string.IsNullOrEmpty(inputLine)){
               if(lineInBlock == 0)
               {
                   Debug.Log(index.ToString());
                   subList.Add(new Subtitle());
                   lineInBlock++;
               }else if(lineInBlock == 1)
               {
                   string[] content = inputLine.Split('/');
                   subList[index].timeStart = ParseTime(content[0]);
                   subList[index].timeStop = ParseTime(content[1]);
                   lineInBlock++;
               }else if(lineInBlock == 2)
               {
                   subList[index].content = inputLine;
                   Debug.Log(subList[index].content);
                   lineInBlock++;
               }
            }else { 
               index++;
               lineInBlock = 0;
            }
        }
    }
}
