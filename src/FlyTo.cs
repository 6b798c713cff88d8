/*
 * Shows rising "+N" score popups taken from a HUDObjectPool under textParent. NewHud with a
 * transform shows one at once above that object. NewHud with only a number queues it against the
 * player's transform, and LateUpdate starts at most one queued popup per frame, spacing out
 * bursts. Each popup starts at the object's screen point shifted Offset pixels right and 60 up. It
 * waits 0.1 seconds, rises 100 pixels over 0.5 seconds, and returns to the pool 0.8 seconds after
 * the rise starts.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FlyTo : MonoBehaviour
{
    private Transform target;
    private int height = 60;
    public int Offset;
    public HUDObjectPool pool;
    public Transform textParent;
    private Queue<int> ScoreQueue = new Queue<int>();

    private void Awake()
    {
        
    }

    private void Start()
    {
        
    }

    public void NewHud(Transform target, double hit)
    {
        Vector3 ScreenPos = Camera.main.WorldToScreenPoint(target.transform.position);
        Vector2 curPos = new Vector3(ScreenPos.x + Offset, ScreenPos.y + height);

        GameObject hud = pool.GetObject();
        hud.transform.SetParent(textParent);
        hud.GetComponent<RectTransform>().position = curPos;
        hud.GetComponent<Text>().text = "+" + hit;
        hud.SetActive(true);
        if (gameObject.activeSelf)
        {
            StartCoroutine(UpNumber(hud, curPos));
        }
    }

    public void NewHud(int hit)
    {
        // The player transform is looked up once and cached for every later queued score.
        if (target == null)
        {
            target = GameControl.Instance.model.Player.transform;
        }

        ScoreQueue.Enqueue(hit);
    }

    private void LateUpdate()
    {
        if (ScoreQueue.Count != 0)
        {
            StartCoroutine(UpNumber2(ScoreQueue.Dequeue()));
        }
    }

    //做法2 利用
    IEnumerator UpNumber2(int hit)
    {
        // The screen point is read when LateUpdate dequeues the score, not when NewHud queued it.
        Vector3 screen = Camera.main.WorldToScreenPoint(target.position);
        Vector2 curPos = new Vector3(screen.x + Offset, screen.y + height);
        GameObject hud = pool.GetObject();
        hud.transform.SetParent(textParent);
        hud.GetComponent<RectTransform>().position = curPos;
        hud.GetComponent<Text>().text = "+" + hit;
        hud.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        curPos.y += 100;
        hud.transform.DOMove(curPos, 0.5f);
        yield return new WaitForSeconds(0.8f);
        pool.Recovery(hud);
    }

    IEnumerator UpNumber(GameObject obj, Vector3 target)
    {
        yield return new WaitForSeconds(0.1f);
        target.y += 100;
        obj.transform.DOMove(target, 0.5f);
        yield return new WaitForSeconds(0.8f);
        pool.Recovery(obj);
    }
}
