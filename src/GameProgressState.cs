/*
 * Singleton playing state. On entry it sets the app state to Playing and, by the model's gameType,
 * shows the matching progress UI pieces, the player and input, shows or hides NPCs, and dispatches
 * that mode's start event. Each frame it keeps the visuals in step with Player.IsDeath: a dead
 * player is hidden and the death countdown shown, while a living one is shown and the countdown
 * hidden. Exit hides the progress UI, ranking list and kill count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameProgressState : GameState
{
    private static GameProgressState instance;
    public static GameProgressState Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameProgressState();
            }
            return instance;
        }
        private set
        {

        }
    }

    public override void EnterState()
    {
        AppManager.GameState = AppConst.GameState.Playing;
        // An unknown mode only logs, leaving the UI and input as they were.
        switch (GameControl.Instance.model.gameType)
        {
            case GameType.SingleModel:
                StartSingleModel();
                break;
            case GameType.EatChickenModel:
                StartEatChickenModel();
                break;
            case GameType.TimeModel:
                StartTimeModel();
                break;
            default: Debuger.Log("没有该模式");
                break;
        }
    }
    public void StartSingleModel()
    {
        GameControl.Instance.view.progressUI.Show();
        GameControl.Instance.model.Player.Show();
        GameControl.Instance.inputEvent.InputValidity = true;
        GameControl.Instance.model.HideAllNPC();
        Singleton<EventDispatcher>.Instance.Dispatch(EventType.SingleModeStart, null);
    }
    public void StartEatChickenModel()
    {
        GameControl.Instance.view.progressUI.Show();
        GameControl.Instance.view.progressUI.countDown.Show();
        GameControl.Instance.view.progressUI.deathCountDownUI.Hide();
        GameControl.Instance.view.progressUI.rankingListUI.Show();
        GameControl.Instance.view.progressUI.killNumber.Show();
        GameControl.Instance.model.Player.Show();
        GameControl.Instance.inputEvent.InputValidity = true;
        GameControl.Instance.model.ShowAllNPC();
        GameControl.Instance.view.progressUI.aINameUI.Show();
        // This fires after ShowAllNPC, and GameModel reacts by activating the extra NPCs and
        // adding them to its list.
        Singleton<EventDispatcher>.Instance.Dispatch(EventType.EatChickenModeStart, null);
    }
    public void StartTimeModel()
    {
        GameControl.Instance.view.progressUI.Show();
        GameControl.Instance.view.progressUI.countDown.Show();
        GameControl.Instance.view.progressUI.deathCountDownUI.Hide();
        GameControl.Instance.view.progressUI.rankingListUI.Show();
        GameControl.Instance.view.progressUI.killNumber.Show();
        GameControl.Instance.model.Player.Show();
        GameControl.Instance.inputEvent.InputValidity = true;
        GameControl.Instance.model.ShowAllNPC();
        GameControl.Instance.view.progressUI.aINameUI.Show();
        Singleton<EventDispatcher>.Instance.Dispatch(EventType.TimeModeStart, null);
    }
    public override void ExecuteEnterState()
    {
        // Each branch checks the current active state first, so Show and Hide run once per change
        // instead of every frame.
        if (GameControl.Instance.model.Player.IsDeath)
        {

            if (GameControl.Instance.model.Player.gameObject.activeInHierarchy)
            {
                if (GameControl.Instance.model.gameType == GameType.EatChickenModel)
                {
                    // When the player dies while still active and the countdown is hidden, both
                    // checks pass in the same frame, so in EatChicken mode GameState false is
                    // dispatched twice for one death.
                    Singleton<EventDispatcher>.Instance.Dispatch(EventType.GameState, false);
                }
                GameControl.Instance.model.Player.Hide();
            }
            if (GameControl.Instance.view.progressUI.deathCountDownUI.gameObject.activeInHierarchy == false)
            {
                if (GameControl.Instance.model.gameType == GameType.EatChickenModel)
                {
                    Singleton<EventDispatcher>.Instance.Dispatch(EventType.GameState, false);
                }
                GameControl.Instance.view.progressUI.deathCountDownUI.Show();
            }
        }
        // This is a separate check, not an else, so a respawn that clears IsDeath is picked up in
        // the same frame.
        if (GameControl.Instance.model.Player.IsDeath == false)
        {
            if(GameControl.Instance.model.Player.gameObject.activeInHierarchy==false)
            {
                GameControl.Instance.model.Player.Show();
            }
            if (GameControl.Instance.view.progressUI.deathCountDownUI.gameObject.activeInHierarchy)
            {
                GameControl.Instance.view.progressUI.deathCountDownUI.Hide();
            }
        }
    }

    public override void ExitState()
    {
        GameControl.Instance.view.progressUI.Hide();
        GameControl.Instance.view.progressUI.rankingListUI.Hide();
        GameControl.Instance.view.progressUI.killNumber.Hide();
    }

    public IEnumerator ResurrectionPlayer()
    {
        yield return new WaitForSeconds(5);
    }
    
}
