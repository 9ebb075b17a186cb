/*
 * Keeps the list of teams and whose turn it is. The add and remove buttons append a team or drop
 * the last one. Each team gets a panel under parentPanel, colored from a fixed list of five name
 * and color pairs, so at most five teams exist. AddScore credits the team whose turn it is.
 * PassChance moves the turn on and switches the "Playing" flags on the team panels' animators.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class JPB_TeamController : MonoBehaviour
{
    public static JPB_TeamController instance;

    public List<JPB_TeamBehaviour> teams = new List<JPB_TeamBehaviour>();
    public List<TeamNames> tns;

    public int currentlyPlayingTeam = 0;

    public Button add;
    public Button remove;
    public Text countTeams;

    public GameObject panelRef;
    public GameObject parentPanel;

    void Awake()
    {
        add.onClick.AddListener(AddTeam);
        remove.onClick.AddListener(RemoveTeam);

        GenerateColors();

        instance = this;
    }

    public void GenerateColors()
    {
        tns = new List<TeamNames>();
        TeamNames tn1 = new TeamNames(Color.blue, "Blue");
        TeamNames tn2 = new TeamNames(Color.red, "Red");
        TeamNames tn3 = new TeamNames(Color.yellow, "Yellow");
        TeamNames tn4 = new TeamNames(Color.cyan, "Cyan");
        TeamNames tn5 = new TeamNames(Color.green, "Green");

        tns.Add(tn1);
        tns.Add(tn2);
        tns.Add(tn3);
        tns.Add(tn4);
        tns.Add(tn5);
    }

    public void AddTeam()
    {
        SoundPlayer.instance.PlaySFX(4);
        if (teams.Count < tns.Count)
        {
            // The color is chosen by count, so the third team added always takes tns[2], Yellow,
            // and a removed color returns to the next team added.
            TeamNames tempColor = tns[teams.Count];
            JPB_TeamBehaviour tempTeam = new JPB_TeamBehaviour();
            GameObject tempGo = Instantiate(panelRef, parentPanel.transform, false);
            tempGo.GetComponent<Image>().color = tempColor.color;
            tempGo.GetComponentsInChildren<Text>()[0].text = tempColor.name;

            // The prefab's first Text shows the team name, and the second becomes the score label.
            tempTeam.SetupTeam(tempColor.name, tempColor.color, tempGo, tempGo.GetComponent<Animator>(), tempGo.GetComponentsInChildren<Text>()[1]);
            teams.Add(tempTeam);

            countTeams.text = teams.Count.ToString();
        }
    }

    public void RemoveTeam()
    {
        SoundPlayer.instance.PlaySFX(4);
        if (teams.Count > 0)
        {
            // The panel is destroyed before the entry is dropped; teams are removed last-added
            // first.
            Destroy(teams[teams.Count - 1].assignedPanel);
            teams.RemoveAt(teams.Count - 1);
            countTeams.text = teams.Count.ToString();
        }
    }

    public void AddScore(int n)
    {
        teams[currentlyPlayingTeam].AddScore(n);
    }

    public void PassChance()
    {
        // The turn wraps: with three teams, turn 2 goes back to 0.
        if (currentlyPlayingTeam < teams.Count - 1)
        {
            currentlyPlayingTeam += 1;
        }
        else
        {
            currentlyPlayingTeam = 0;
        }

        UpdateWhosPlaying();
    }

    public void UpdateWhosPlaying()
    {
        // The previous team is found by wrapping back, so at turn 0 the last team's flag is
        // cleared; this needs at least one team.
        teams[currentlyPlayingTeam == 0 ? teams.Count - 1 : currentlyPlayingTeam - 1].anim.SetBool("Playing", false);
        teams[currentlyPlayingTeam].anim.SetBool("Playing", true);
    }

    public class TeamNames
    {
        public string name;
        public Color color;
        public TeamNames(Color c, string n)
        {
            color = c;
            name = n;
        }
    }
}
