using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

[Serializable]
public class CrosswordSlotClass
{
    public Text text;
    public bool avaliable = true;
    public CrosswordSlotClass(Text t,bool a)
    {
        text = t;
        avaliable = a;
    }
}

public class CrosswordManager : MonoBehaviour
{
    int linesCount = 0;
    public Transform lettersOrganizer;
   	public GameObject textPrefab;
   	public Transform textsOrganizer;

    string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

	 [SerializeField]
    public List<List<CrosswordSlotClass>> columns = new List<List<CrosswordSlotClass>>();

    public List<int> freeSlots = new List<int>();

    public List<string> phrases = new List<string>();

    List<Text> allChildren = new List<Text>();
    List<Text> reservedSlots = new List<Text>();

    CrosswordSlotClass startingPoint;

    int spawnIndex = 0;

    int rng1 = 0;
    int rng2 = 0;

    int successSpawning = 0;

    public void Awake()
    {
        for (int i = 0; i < lettersOrganizer.childCount; i++)
        {
            freeSlots.Add(i);
        }

        allChildren.AddRange(lettersOrganizer.GetComponentsInChildren<Text>());

    	RadomizeLetters();

        CountLines();
        SetupColumns();
        RenameChildren();

        SpawnWordList();
    }

    public void Update()
    {
    }

    public void CountLines()
    {
        linesCount = lettersOrganizer.childCount/21;
    }

    public void SetupColumns()
    {
    	for (int x = 0; x < 21; x++)
    	{
    		List<CrosswordSlotClass> thisList = new List<CrosswordSlotClass>();
			columns.Add(thisList);
    	}

    	for (int i = 0; i < allChildren.Count; i+=21)
    	{
    		for (int z = 0; z < 21; z++)
    		{
    			columns[z].Add(new CrosswordSlotClass(allChildren[i+z],true));
    		}
    	}
        StartCoroutine(PrepareToSpawn());
    }

    public void RenameChildren()
    {
    	int thisIndex = 0;
    	for (int i = 0; i < linesCount; i++)
    	{
    		for (int o = 0; o < 21; o++)
    		{
    			allChildren[thisIndex].name = alphabet[o].ToString() + (i+1).ToString("00");
    			thisIndex++;
    		}
    	}
    }

    	public void SpawnWordList()
    	{
    		for (int i = 0; i < phrases.Count; i++)
    		{
    			Text thisObj = Instantiate(textPrefab,textsOrganizer,false).GetComponent<Text>();
    			thisObj.text = "• "+ phrases[i];
    		}
    	}

    public void RadomizeLetters()
    {
    	foreach (Text thisTxt in allChildren)
    	{
    		thisTxt.text = alphabet[UnityEngine.Random.Range(0,alphabet.Length)].ToString();
    	}
    }

    IEnumerator SpawnWord()
    {
        string toSpawn = phrases[spawnIndex];
        for (int i = 0; i < reservedSlots.Count; i++)
        {
            reservedSlots[i].text = toSpawn[i].ToString();
            reservedSlots[i].color = Color.red;
        }
        spawnIndex++;
        yield return null;
    }

    IEnumerator PrepareToSpawn()
    {
        for (int z = 0; z < phrases.Count; z++)
        {
            yield return StartCoroutine(PrepareSlots());
            yield return StartCoroutine(SpawnWord());
        }
       
        Debug.Log(successSpawning);
    }

    IEnumerator PrepareSlots()
    {
        reservedSlots.Clear();
       
        rng1 = UnityEngine.Random.Range(0,columns.Count);
        rng2 = UnityEngine.Random.Range(0,linesCount);

        startingPoint = columns[rng1][rng2];
        if (!IsHorizontal())
        {
            yield return StartCoroutine(DoVertical());
        }
        else
        {
            yield return StartCoroutine(DoHorizontal());
        }
        yield return null;
    }

    IEnumerator DoVertical()
    {
        for (bool done = false; !done;done = true)
        {
            for (int z = 0; z < 35; z++)
            {
                if (rng2 + phrases[spawnIndex].Length < columns[rng1].Count)
                {
                    for (int i = 0; i < phrases[spawnIndex].Length; i++)
                    {
                        if (columns[rng1][rng2 + i].avaliable)
                        {
                            reservedSlots.Add(columns[rng1][rng2 + i].text);
                            columns[rng1][rng2+i].text.color = Color.green;
                        }
                        else
                        {
                            reservedSlots.Clear();
                            if (rng1 > 0)
                            {
                                rng1--;
                            }
                            else
                            {
                                rng1 = columns.Count - 1;
                            }
                            if (rng2 > 0)
                            {
                                rng2--;
                            }
                            else
                            {
                                rng2 = linesCount - phrases[spawnIndex].Length;
                            }
                            i = phrases[spawnIndex].Length;
                        }
                    }
                    if (reservedSlots.Count == phrases[spawnIndex].Length)
                    {
                        for (int i = 0; i < phrases[spawnIndex].Length; i++)
                        {
                            columns[rng1][rng2 + i].avaliable = false;
                        }
                        done = true;
                        successSpawning++;
                        break;
                    }
                }
                else
                {
                    if (rng2 > 0)
                    {
                        rng2--;
                    }
                    else
                    {

                        rng2 = 20;
                    }
                }
            }
		}
        yield return null;
	}

     IEnumerator DoHorizontal()
    {
        for (bool done = false; !done;done = true)
        {
            for (int z = 0; z < 35; z++)
            {
                if (rng1 + phrases[spawnIndex].Length < columns.Count)
                {
                    for (int i = 0; i < phrases[spawnIndex].Length; i++)
                    {
                        if (columns[rng1 + i][rng2].avaliable)
                        {
                            reservedSlots.Add(columns[rng1+i][rng2].text);
                            columns[rng1 + i][rng2].text.color = Color.blue;
                        }
                        else
                        {
                            reservedSlots.Clear();
                            if (rng2 > 0)
                            {
                                rng2--;
                            }
                            else
                            {
                                rng2 = linesCount - 1;
                            }
                            if (rng1 > 0)
                            {
                                rng1--;
                            }
                            else
                            {
                                rng1 = columns.Count - 1;
                            }
                            i = phrases[spawnIndex].Length;
                        }
                    }

                    if (reservedSlots.Count == phrases[spawnIndex].Length)
                    {
                        for (int i = 0; i < phrases[spawnIndex].Length; i++)
                        {
                          columns[rng1+i][rng2].avaliable = false;
                        }
                        done = true;
                        successSpawning++;
                        break;
                    }
                }
                else
                {
                    if (rng1 > 0)
                    {
                        rng1--;
                    }
                    else
                    {
                        rng1 = columns.Count-5;
                    }
                }
            }
		}
        yield return null;
	}

    public bool ExpectedDiff(int n1,int n2, int diff)
    {
        int dif = n2 - n1;
        if (dif == diff)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsHorizontal()
    {
    	int dif = UnityEngine.Random.Range(0,2);

    	if (dif == 0)
    	{
    		return false;
    	}
    	else
    	{
    		return true;
    	}
    }

    public int FindIndex(int n1,int n2, int dif)
    {
        int thisDif = n2 - n1;
        int result = 0;
        if (thisDif > dif)
        {
            bool valid = false;
            while (!valid)
            {
                for(int i = n1; i < freeSlots.Count; i++)
                {
                    if (ExpectedDiff(freeSlots[n1],freeSlots[i],dif))
                    {
                        valid = true;
                        result = i + freeSlots[i];
                        break;
                    }
                    else
                    {
                        valid = true;
                        result = -1;
                        break;
                    }
                }
            }
        }
        else if (thisDif < dif)
        {
            bool valid = false;
            while (!valid)
            {
                for(int i = n1; i < freeSlots.Count; i++)
                {
                    if (ExpectedDiff(freeSlots[n1],freeSlots[i],dif))
                    {
                        valid = true;
                        result = i + freeSlots[i];
                        break;
                    }
                    else
                    {
                        valid = true;
                        result = -1;
                        break;
                    }
                }
            }
        }
        return result;
    }
}
