/*
 * Returns the Score of the object's Phagocytic component and logs the object's name with it, or 0
 * when the component is absent.
 */
using UnityEngine;

public class FoodLevel
{
    /// <summary>
    /// 得到物体的等级（或者说是该物体的分数）
    /// </summary>
    /// <param name="game"></param>
    public static int GetObjectLevel(GameObject game)
    {
        if (game.GetComponent<Phagocytic>() != null)
        {
            int score = game.GetComponent<Phagocytic>().Score;
            Debuger.Log("吞噬了一个物体：" + game.name + " 其分值为：" + score);
            return score;
        }
        else return 0;
    }
}
