using UnityEngine;

public class FoodLevel
{
    /// <summary>
    /// 得到物体的等级（或者说是该物体的分数）
    /// </summary>
    /// <param name="game"></param>
    public static int GetObjectLevel(GameObject game)
    {
        // Objects without a Phagocytic component score 0 and log nothing.
        if (game.GetComponent<Phagocytic>() != null)
        {
            int GameID = game.GetComponent<Phagocytic>().Score;
            Debuger.Log("吞噬了一个物体：" + game.name + " 其分值为：" + GameID);
            return GameID;
        }
        else return 0;
    }
}
