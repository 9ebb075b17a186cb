/*
 * Builds a word-search grid from the Text children of lettersOrganizer and hides each phrase in
 * it. It reads the children as lines of 21 cells, fills every cell with a random capital letter
 * and names each cell by column letter and two-digit line. A chain of coroutines places the
 * phrases one at a time in a random row or column. These coroutines share spawnIndex, rng1/rng2
 * and reservedSlots, and each placement marks its cells unavailable so later phrases avoid them.
 * Update then compares each straight drag selection from CrosswordDrag against the placed phrases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;

/// <summary>
/// One grid cell, and whether a phrase may still be written into it.
/// </summary>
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
    /// <summary>
    /// Number of 21-cell lines, set by CountLines before the placement search reads it.
    /// </summary>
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
    // the letters of each phrase where it was placed, until it is found
    List<List<Text>> hiddenWords = new List<List<Text>>();

    CrosswordSlotClass startingPoint;

    /// <summary>
    /// Index of the phrase being placed, shared by the placement coroutines and advanced only in
    /// SpawnWord.
    /// </summary>
    int spawnIndex = 0;

    /// <summary>
    /// Current start column (rng1) and line (rng2) of the search, moved by DoVertical and
    /// DoHorizontal as attempts fail.
    /// </summary>
    int rng1 = 0;
    int rng2 = 0;

    int successSpawning = 0;

    public void Awake()
    {
        GameControl.instance.StartedGame();

        for (int i = 0; i < lettersOrganizer.childCount; i++)
        {
            freeSlots.Add(i);
        }

        allChildren.AddRange(lettersOrganizer.GetComponentsInChildren<Text>());

    	// Letters are randomized before placement, so placed phrases overwrite some of them.
    	RadomizeLetters();

        CountLines();
        // SetupColumns starts PrepareToSpawn, which runs up to its first yield immediately, so the
        // first phrase is placed before RenameChildren runs. The remaining phrases are placed on
        // later frames.
        SetupColumns();
        RenameChildren();

        SpawnWordList();
    }

    public void Update()
    {
        CrosswordDrag drag = GetComponent<CrosswordDrag>();
        if (drag.first == null || drag.last == null)
        {
            return;
        }
        // the names (A01...) give the column and the line of each letter
        int x = alphabet.IndexOf(drag.first.name[0]);
        int y = int.Parse(drag.first.name.Substring(1)) - 1;
        int toX = alphabet.IndexOf(drag.last.name[0]);
        int toY = int.Parse(drag.last.name.Substring(1)) - 1;
        drag.last = null; // each move of the drag is checked once
        // A selection that changes both column and line, such as a diagonal, is ignored.
        if (x != toX && y != toY) // a row or a column only
        {
            return;
        }
        List<Text> selected = new List<Text> { columns[x][y].text };
        while (x != toX || y != toY)
        {
            x += Math.Sign(toX - x);
            y += Math.Sign(toY - y);
            selected.Add(columns[x][y].text);
        }
        for (int i = 0; i < hiddenWords.Count; i++)
        {
            // SequenceEqual depends on order. A phrase matches only when dragged from its first
            // letter to its last, because its cells were stored start to end.
            if (hiddenWords[i].SequenceEqual(selected))
            {
                foreach (Text letter in hiddenWords[i])
                {
                    letter.color = Color.green;
                }
                textsOrganizer.GetChild(i).GetComponent<Text>().color = Color.green;
                // Clearing the found entry keeps it from matching again, since a selection always
                // holds at least one cell. It also lets the all-empty test below detect the end of
                // the game.
                hiddenWords[i].Clear();
                if (hiddenWords.TrueForAll(w => w.Count == 0))
                {
                    GameControl.instance.FinishGame(false);
                }
            }
        }
    }

    public void CountLines()
    {
        // Integer division: 210 children give 10 lines.
        linesCount = lettersOrganizer.childCount/21;
    }

    public void SetupColumns()
    {
    	for (int x = 0; x < 21; x++)
    	{
    		List<CrosswordSlotClass> thisList = new List<CrosswordSlotClass>();
			columns.Add(thisList);
    	}

    	// Needs a child count that is a multiple of 21, or i + z runs past the last child. The
    	// z-th cell of each line goes into column z.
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
    		// Random.Range with ints excludes the maximum, so all 26 letters can be drawn.
    		thisTxt.text = alphabet[UnityEngine.Random.Range(0,alphabet.Length)].ToString();
    	}
    }

    IEnumerator SpawnWord()
    {
        string toSpawn = phrases[spawnIndex];
        // Writes as many characters as cells were reserved, in start-to-end order.
        for (int i = 0; i < reservedSlots.Count; i++)
        {
            reservedSlots[i].text = toSpawn[i].ToString();
            reservedSlots[i].color = Color.red;
        }
        // A copy is stored because reservedSlots is cleared at the next PrepareSlots.
        hiddenWords.Add(new List<Text>(reservedSlots));
        spawnIndex++;
        yield return null;
    }

    IEnumerator PrepareToSpawn()
    {
        for (int z = 0; z < phrases.Count; z++)
        {
            yield return StartCoroutine(PrepareSlots());
            // no free run from that start: another start, while the phrase fits in a line
            while (reservedSlots.Count != phrases[spawnIndex].Length && phrases[spawnIndex].Length < columns.Count)
            {
                yield return StartCoroutine(PrepareSlots());
            }
            yield return StartCoroutine(SpawnWord());
        }
       
        // Number of phrases the searches managed to reserve.
        Debug.Log(successSpawning);
    }

    IEnumerator PrepareSlots()
    {
        reservedSlots.Clear();
       
        rng1 = UnityEngine.Random.Range(0,columns.Count);
        rng2 = UnityEngine.Random.Range(0,linesCount);

        startingPoint = columns[rng1][rng2];
        // A 0-or-1 draw picks the direction with equal odds.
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
        // The loop's own step sets done to true, so the body runs exactly once whether or not a
        // slot is found. The inner loop allows up to 35 attempts.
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
                            // A used cell drops the partial reservation, moves the start one
                            // column left and one line up, wrapping around, and ends this attempt
                            // by setting i to the length.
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
                        // Reserved cells become unavailable, so a later phrase cannot overlap
                        // them, not even on a matching letter.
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

                        // The start line wraps to 20 when it is already 0.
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
                // Same strict fit test along the line: with 21 columns, a 5-letter phrase can
                // start in columns 0 to 15.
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
                        // Wraps to columns.Count - 5, which is 16 with 21 columns.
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

    /// <summary>
    /// Both branches do the same work and differ only in whether n2 - n1 is above or below dif.
    /// Equal gaps return 0 at once. Each inner loop ends on its first pass, so only i = n1 is
    /// compared.
    /// </summary>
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
