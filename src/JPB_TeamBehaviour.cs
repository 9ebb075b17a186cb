/*
 * Plain data for one team: name, color, score, panel, animator and score label. SetupTeam fills
 * them and zeroes the score. AddScore adds its value, 1 by default, and writes the total to the
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class JPB_TeamBehaviour
{
    public string teamName;
    public Color teamColor;
    public int teamScore;
    public GameObject assignedPanel;
    public Animator anim;
    public Text score;

    public void SetupTeam(string name, Color color, GameObject go, Animator a, Text sc)
    {
        teamName = name;
        teamColor = color;
        teamScore = 0;
        assignedPanel = go;
        anim = a;
        score = sc;
    }

    public void AddScore(int value = 1)
    {
        teamScore += value;
        score.text = teamScore.ToString();
    }
}
