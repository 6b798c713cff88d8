/*
 * Shows the current score as a fraction of a fixed 2113, both on a slider and as a percentage, and
 * keeps the best fraction in PlayerPrefs under PlayerMaxScore.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SingleScoreUI : BaseUI
{
    public Text Score;          //积分数
    public Text MaxScoreText;
    public Slider ScoreSlider;
    private float maxScore = 0;
    
    public void SetMaxScoreText()
    {
        if(PlayerPrefs.HasKey("PlayerMaxScore"))
        {
            maxScore = PlayerPrefs.GetFloat("PlayerMaxScore");
        }
        else
        {
            maxScore = 0;
        }

        MaxScoreText.text = "最高分：" + (maxScore * 100).ToString("0.00") + "%";
        Score.text = string.Empty;
        ScoreSlider.value = 0;
    }

    public void SetScoreSlider(int value)
    {
        // Example: a value of 1000 gives about 0.4733, shown as 47.33%. The fraction is saved as
        // the best when it is above the maxScore loaded by SetMaxScoreText.
        float progress = value / 2113f;
        ScoreSlider.value = progress;
        Score.text = (progress * 100).ToString("0.00") + "%";
        if(progress > maxScore)
        {
            PlayerPrefs.SetFloat("PlayerMaxScore", progress);
            MaxScoreText.text = "最高分：" + (progress * 100).ToString("0.00") + "%";
        }
        StaticManager.SingleScore = progress;
    }
}
