/*
 * Skin picker that lays the skins in Skin_List side by side, 323 units apart, scrolls them by
 * swiping, and tracks the centered skin in flog. Start restores the saved index from GameManager,
 * shifts the row to it at once and puts the Select marker on it. A drag compares its end x with
 * its start x: a left swipe advances flog and slides the row left, a right swipe steps back, and
 * each stops at the list's ends. OKSkin saves flog, marks that skin, recolors the player with the
 * matching ColorString_List entry and closes the menu; cancelling closes it without saving.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class SkinUI : BaseUI, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public List<GameObject> Skin_List;

    public GameObject Player;

    public GameObject Select;
    
    public SelectState ButtonState;
    public Action CloseSkinCancel;
    public Action SelectSkinOK;
    
    /// <summary>
    /// Distance each skin moves per step, and the per-index offset used in Start.
    /// </summary>
    private const int SkinInterval = 323;
    Vector2 startInput = new Vector2(0, 0);
    
    public SlidingType slidingType;
    /// <summary>
    /// Index of the centered skin; it also indexes ColorString_List, so every index reachable in
    /// Skin_List needs a color entry.
    /// </summary>
    int flog = 0;

    string[] ColorString_List = new string[] {"#39d176", "#2fcbcd", "#2f49cd", "#cd2f2f", "#ebb431", "#eb31e9" ,"#ab34ff"};

    public Color ChooseColor
    {
        get
        {
            Color color = Color.white;
            ColorUtility.TryParseHtmlString(ColorString_List[flog], out color);
            return color;
        }
        private set
        {
            
        }
    }
    
    public Color ChooseSaveColor
    {
        get
        {
            Color color = Color.white;
            ColorUtility.TryParseHtmlString(ColorString_List[GameManager.Instance.Flog], out color);
            return color;
        }
        private set
        {
            
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The start point is kept only when none is set; OnEndDrag resets it to zero after each
        // drag.
        if (startInput == Vector2.zero)
        {
            startInput = eventData.position;
        }
    }
    
    public void OnDrag(PointerEventData eventData)
    {
        // Takes the start point the way OnBeginDrag does, only when none is set, so the end-of-drag
        // direction comes from the whole swipe.
        OnBeginDrag(eventData);
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        
        slidingType = GetSliding(eventData.position);

        switch(slidingType)
        {
            case SlidingType.LeftSilding:
                AllSkinLeft();
                break;
            case SlidingType.RightSilding:
                AllSkinRight();
                break;
            default:break;
        }
        startInput = Vector2.zero;
    }

    /// <summary>
    /// 通过鼠标位置和按下鼠标位置的差判断滑动方向
    /// </summary>
    /// <param name="endPosition"></param>
    public SlidingType GetSliding(Vector2 endPosition)
    {
        // Equal x, such as a tap, gives NullSilding and nothing moves.
        if (endPosition.x - startInput.x > 0)
        {
            return SlidingType.RightSilding;
        }
        if (endPosition.x - startInput.x < 0)
        {
            return SlidingType.LeftSilding;
        }
        return SlidingType.NullSilding;
    }
    
    
    
    public void AllSkinRight()
    { 
        if (flog == 0)
        {
            return;
        }
        flog--;
        SkinMoveAndScale(true);
    }

    public void AllSkinLeft()
    {
        if (flog == Skin_List.Count - 1)
        {
            return;
        }
        flog++;
        SkinMoveAndScale(false);
    }

    public void SkinMoveAndScale(bool IsRight)
    {
        // Scaling runs after flog has already changed, so the new center grows to 1.1 and all
        // other skins shrink to 0.9.
        SkinScale();
        if (IsRight)
        {
            foreach (var obj in Skin_List)
            {
                obj.transform.DOLocalMoveX(obj.transform.localPosition.x + SkinInterval, 0.5f, false);
            }
        }
        if (!IsRight)
        {
            foreach (var obj in Skin_List)
            {
                obj.transform.DOLocalMoveX(obj.transform.localPosition.x - SkinInterval, 0.5f, false);
            }
        }
    }

    public void SkinScale()
    {
        foreach (var obj in Skin_List)
        {
            if (obj == Skin_List[flog])
            {
                obj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                continue;
            }
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
    }
    
    private void Start ()
    {
        flog = GameManager.Instance.Flog;

        Skin_List[flog].transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        foreach (var obj in Skin_List)
        {
            // A duration of 0 moves at once: with a saved index of 2, every skin shifts 646 units
            // left, centering the third.
            obj.transform.DOLocalMoveX(obj.transform.localPosition.x - (flog * SkinInterval), 0f, false);
        }

        CloseSkinCancel += CloseSkinMenu;
        SelectSkinOK += OKSkin;
        // The marker is parented to the chosen skin so it moves with the row when it scrolls.
        Select.transform.position = Skin_List[flog].transform.position;
        Select.transform.SetParent(Skin_List[flog].transform);
        Select.transform.localScale = new Vector3(1, 1, 1);
    }

    void CloseSkinMenu()
    {
        ButtonState = SelectState.CancelState;
        // Closing only hides the parent object. flog keeps the browsed index, so ChooseColor and
        // GetSelctSkinInImage may differ from the saved ChooseSaveColor and GetSaveFlogImage.
        transform.parent.gameObject.SetActive(false);
    }


    public Image GetSelctSkinInImage()
    {
        return Skin_List[flog].GetComponent<Image>();
    }

    public Image GetSaveFlogImage()
    {
        return Skin_List[GameManager.Instance.Flog].GetComponent<Image>();
    }
    
    public void ChoosePlayerColor()
    {
        SelectSkinOK();
    }

    public void OKSkin()
    {
        Select.transform.position = Skin_List[flog].transform.position;
        Select.transform.SetParent(Skin_List[flog].transform);
        Select.transform.localScale = new Vector3(1, 1, 1);
        ButtonState = SelectState.OkState;
        Player.GetComponent<MeshRenderer>().material.color = ChooseColor;
        // Start and ChooseSaveColor read this saved index the next time they run.
        GameManager.Instance.Flog = flog;
        transform.parent.gameObject.SetActive(false);
    }

    public void CloseChooseColor()
    {
        CloseSkinCancel();
    }
    
    public void OpenChooseColor()
    {
        transform.parent.gameObject.SetActive(true);
    }
}
