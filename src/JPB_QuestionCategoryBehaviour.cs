/*
 * Serializable question category with a name, id, color, its list of questions, and an integer
 * startingN that defaults to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class JPB_QuestionCategoryBehaviour
{
    public string categoryName;
    public int categoryId;
    public Color categoryColor;
    public List<JPB_QuestionBehaviour> questions;

    public int startingN = 0;
}
