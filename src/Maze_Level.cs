/*
 * Holds one maze level's AIPath enemies and answer zones. On load it kills the player, records
 * each enemy's start position, points the enemies at the object named Player and enables the
 * answers. StartLevel moves the player to zoeSpawn and lets everything move. RestartLevel kills
 * the player, returns the enemies to their recorded positions and stops them, re-arms the answers
 * and moves the player back.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class Maze_Level : MonoBehaviour
{   
   public Transform zoeSpawn;

   List<AIPath> enemies = new List<AIPath>();
   List<Vector3> defaultSpawns = new List<Vector3>();

   List<Maze_Answer> answers = new List<Maze_Answer>();

   Maze_Player player;
   public void Awake()
   {
   	enemies.AddRange(GetComponentsInChildren<AIPath>());
   	answers.AddRange(GetComponentsInChildren<Maze_Answer>());

   	player = GameObject.Find("Player").GetComponent<Maze_Player>();
   	player.Kill();

   	SetupLevel();
   }

   public bool hasAwoken()
   {
   	// Both lists need more than one entry, so one enemy and one answer return false.
   	if ((enemies.Count > 1) && (answers.Count > 1))
   	{
   		return true;
   	}
   	else
   	{
   		return false;
   	}
   }

   public void SetupLevel()
   {
   		for (int i = 0; i < enemies.Count; i++)
   		{
   			// defaultSpawns uses the same indexing as enemies, which RestartLevel relies on.
   			defaultSpawns.Add(enemies[i].transform.position);
   			enemies[i].GetComponent<AIDestinationSetter>().target = GameObject.Find("Player").transform;
   		}

   		for (int i = 0; i < answers.Count; i++)
   		{
   			answers[i].canActivate = true;
   			answers[i].UpdateText();
   		}
   }

   public void StartLevel()
   {
   		player.transform.position = zoeSpawn.position;

   		for (int i = 0; i < enemies.Count; i++)
   		{
   			enemies[i].canMove = true;
   		}
   		for (int i = 0; i < answers.Count; i++)
   		{
   			answers[i].canActivate = true;
   		}
   		player.canMove = true;
   		
   		Debug.Log("Started");

   }

   public void RestartLevel()
   {
   		player.Kill();
   		for (int i = 0; i < enemies.Count; i++)
   		{
   			enemies[i].transform.position = defaultSpawns[i];
   			enemies[i].canMove = false;
   		}
   		for (int i = 0; i < answers.Count; i++)
   		{
   			answers[i].ResetThis();
   		}
   		player.transform.position = zoeSpawn.position;

   }
}
