/*
 * Builds a live top-five board each frame from the active NPCs plus the player, who is ranked even
 * while inactive. Entries are sorted by score, then by level, highest first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// 排行榜：按积分、等级排序
/// </summary>
public class RankingListUI : BaseUI
{
    public Text RankingText;

    public List<GamePlayerRole> GetRanking()
    {
        GameModel model = GameControl.Instance.model;
        return model.NPC.Concat(new[] { model.Player })
            .Where(role => role.gameObject.activeSelf || role == model.Player)
            .OrderByDescending(role => role.Score).ThenByDescending(role => role.CurLevel).ToList();
    }

    private void Update()
    {
        List<GamePlayerRole> ranking = GetRanking();
        // LINQ ordering is stable, so full ties keep list order, with NPCs ahead of the player.
        RankingText.text = string.Join("\n", ranking.Take(5).Select((role, i) => (i + 1) + ". " + role.Name + " " + role.Score));
    }
}
