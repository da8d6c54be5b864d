/*
 * Scrolls a column of player-picture children upward as a looping reel while an opponent is being
 * searched for. Children are laid out 128 units apart. In the finding state they move up each
 * frame, and any child that passes the top is moved below the lowest one. SetFindOpp picks the
 * lowest child as the target and switches to slowdown, where speed falls as the target nears y =
 * 0. The reel then stops, snaps the target to exactly 0 and invokes the finish callback. Init must
 * run before the reel moves, since state starts at state_none.
 */
using System;
using UnityEngine;
using com.golf.proto;

public class SpringContenSc : MonoBehaviour
{
    private const float item_height = 128;
    /// <summary>
    /// A child whose y reaches this value (one item height above the origin) wraps to the bottom.
    /// </summary>
    private float topLocalY = item_height;
    private float moveSpeed = 600;

    private const float max_speed = 600;
    private const float min_speed = 100;

    private const int state_none = 0;
    private const int state_finding = 1;
    private const int state_slowdown = 2;

    private Transform targetTf;
    private Action finishSpringAction;

    /// <summary>
    /// The target's distance below 0 at the moment slowdown starts; SlowDownMoveSpeed uses it to
    /// scale speed.
    /// </summary>
    private float targetInitDis;

    private int state;

    private Texture2D defaultPlayerTex;

    // Use this for initialization
    void Start()
    {
        InitPosition();
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case state_none:
                break;
            case state_finding:
                MoveItem();
                ClipItem();
                break;
            case state_slowdown:
                SlowDownMoveSpeed();
                MoveItem();
                CheckFinishMove();
                break;
        }
    }

    private void CheckFinishMove()
    {
        // The stop is detected at the first frame on which the target reaches or passes 0.
        if(targetTf.localPosition.y >= 0)
        {
            state = state_none;
            // The target usually overshoots a little, so every child is shifted down by the
            // overshoot; the target lands on exactly 0 and the spacing between children is kept.
            ForceYToZero();

            if (finishSpringAction != null)
            {
                finishSpringAction();
            }
        }
    }

    private void ForceYToZero()
    {
        float offsetY = targetTf.localPosition.y;

        for (int i = 0; i < transform.childCount;i++ )
        {
            Transform itemTf = transform.GetChild(i);
            Vector3 itemLocalPos = itemTf.localPosition;
            itemLocalPos.y -= offsetY;
            itemTf.localPosition = itemLocalPos;
        }
    }

    private void SlowDownMoveSpeed()
    {
        float deltaDis = 0 - targetTf.localPosition.y;
        // Speed falls linearly from 600 to 100 as the target closes in: with an initial distance
        // of 512 and 256 left, the speed is 100 + 0.5 * 500 = 350.
        moveSpeed = min_speed + (deltaDis / targetInitDis) * (max_speed-min_speed);
    }

    public void Init(Action finishAction,BetterList<Texture2D> texList,Texture2D defaultPlayerTex)
    {
        finishSpringAction = finishAction;
        // Setting the state to finding here starts the reel moving on the next Update.
        state = state_finding;

        //在请求图片网络时，因为图片下载需要一定时间，所以可以用一些固定图片展示一下
        this.defaultPlayerTex = defaultPlayerTex;
        InitPosition();
        InitTexture(texList);  
    }

    private void InitTexture(BetterList<Texture2D> texList)
    {
        for (int i = 0; i < transform.childCount;i++ )
        {
            Transform itemTransform = transform.GetChild(i);
            // Children beyond the supplied textures get defaultPlayerTex, so every slot shows a
            // picture even with fewer textures than children.
            if(i < texList.size)
            {
                itemTransform.GetComponent<UITexture>().mainTexture = texList[i];
            }
            else
            {
                itemTransform.GetComponent<UITexture>().mainTexture = defaultPlayerTex;
            }
        }
    }

    private void InitPosition()
    {
        float initY = 0;
        // Children are placed downward from 0 in list order: 0, -128, -256, and so on.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform itemTransform = transform.GetChild(i);
            itemTransform.localPosition = new Vector3(0,initY,0);
            initY -= item_height;
        }
    }

    public void MoveItem()
    {
        for (int i = 0; i < transform.childCount;i++ )
        {
            Transform itemTransform = transform.GetChild(i);
            Vector3 localPos = itemTransform.localPosition;
            // Every child moves by the same amount, so their spacing never changes while moving.
            localPos.y += Time.smoothDeltaTime * moveSpeed;
            itemTransform.localPosition = localPos;
        }

    }

    private void ClipItem()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform itemTransform = transform.GetChild(i);
            if(itemTransform.localPosition.y >= topLocalY)
            {
                Vector3 localPos = itemTransform.localPosition;
                // The bottom is recomputed for each wrapped child, so two children wrapping in the
                // same frame stack one below the other instead of overlapping.
                localPos.y = GetBottomY();
                itemTransform.localPosition = localPos;
            }
        }
    }

    private float GetBottomY()
    {
        float bottomY = float.MaxValue;
        for (int i = 0; i < transform.childCount;i++ )
        {
            Transform itemTransform = transform.GetChild(i);
            if(bottomY > itemTransform.localPosition.y)
            {
                bottomY = itemTransform.localPosition.y;
            }
        }

        // Returns one item height below the lowest child: with the lowest child at -254, the
        // result is -382.
        return bottomY - item_height;
    }

    public void SetFindOpp()
    {
        Debug.LogError("SetFindOpp");
        state = state_slowdown;

        // Wrapping first ensures that no child stays parked above the top before the lowest child
        // is chosen as the target.
        ClipItem();

        float bottomY = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform itemTransform = transform.GetChild(i);
            if (bottomY > itemTransform.localPosition.y)
            {
                bottomY = itemTransform.localPosition.y;
                targetTf = itemTransform;
            }
        }

        // The target shows the default picture until SetOppoTex supplies the real one.
        targetTf.GetComponent<UITexture>().mainTexture = defaultPlayerTex;

        // Taken while the target is still below 0, so this distance is positive.
        targetInitDis = 0 - targetTf.localPosition.y;

     }

    public void SetOppoTex(Texture2D targetTex)
    {
        // A texture that arrives before SetFindOpp has picked a target is dropped.
        if(targetTf != null)
        {
            targetTf.GetComponent<UITexture>().mainTexture = targetTex;
        }
    }
}
