using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
/// <summary>
/// Horizontal swipe bar that snaps to one child per swipe, using HOTween.
/// </summary>
public class ToolController1 : MonoBehaviour
{
    private int currentTool;
    private List<Vector3> tools;
    private Vector3 origin;
    private bool hold;
    public EaseType type = EaseType.EaseInOutBack;
    Vector3 currentPos = Vector3.zero;
    public float dx = 1;
    // Use this for initialization
    void Start()
    {
        currentTool = 0;
        // Delayed 0.2 s so child positions are settled before they are read.
        Invoke("init", 0.2f);
    }
    public void init()
    {
        tools = new List<Vector3>();
        foreach (Transform obj in transform)
        {
            Vector3 pos = obj.position;
            // y chỉ cho bằng parent.y
            pos.z = transform.position.z;
            pos.y = transform.position.y;
            // Stores the negated x at the bar's own y and z: to centre a child, the bar moves
            // opposite to that child's offset.
            tools.Add(new Vector3(-pos.x, pos.y, pos.z));
        }
        // tools is null until init runs, so okGetTooL ignores a release within the first 0.2 s.
        MoveTo(tools[currentTool]);
    }
    void OnMouseDown()
    {
        // Stops any running snap so the drag starts from where the bar is right now.
        HOTween.Kill(transform);
        currentPos = transform.position;
        origin = getMousePosition();
        hold = true;
    }

    void OnMouseUp()
    {
        hold = false;
        okGetTooL();
    }

    void Update()
    {
        if (hold)
        {
            // currentPos is where the bar was pressed, also when that stopped a snap midway.
            transform.position = currentPos + Vector3.right * (getMousePosition().x - origin.x);
        }
    }

    public Vector3 getMousePosition()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void okGetTooL()
    {
        if (tools == null)
            return;
        Vector3 v1 = currentPos;
        Vector3 v2 = transform.position;
        Debug.Log(currentTool);
        // Dragging right by more than dx (1 unit) steps back one tool; dragging left steps
        // forward; at most one per swipe.
        if (v2.x - v1.x > dx)
        {
            currentTool--;
        }
        else
            if (v2.x - v1.x < -dx)
            {
                currentTool++;
            }

        // Clamp to 0..Count-1; with an empty list this becomes -1 and MoveTo throws.
        if (currentTool <= 0)
        {
            currentTool = 0;
        }
        if (currentTool >= tools.Count)
        {
            currentTool = tools.Count - 1;
        }
        MoveTo(tools[currentTool]);
    }
    public int getToolId()
    {
        float x = transform.position.x;

        // Nearest slot by x: for example, slots at x 0 and -2 with the bar at -0.5 give dt 1 > 0,
        // so slot i+1.
        for (int i = tools.Count - 1; i >= 0; i--)
        {
            if (x < (float)tools[i].x)
            {
                if (i < tools.Count - 1)
                {
                    float dt = (float)(tools[i + 1].x + tools[i].x - 2 * x);
                    if (dt > 0)
                        return i + 1;
                    else
                        return i;
                }
                return tools.Count - 1;
            }
        }
        return 0;
    }
    public void MoveTo(Vector3 v)
    {
        TweenParms pam = new TweenParms();
        pam.Prop("position", v);
        pam.OnComplete(this._EndMove);
        pam.Ease(type);
        // One-second tween with the chosen ease; EaseInOutBack overshoots the slot before
        // settling.
        HOTween.To(transform, 1, pam);

    }
    void _EndMove()
    {
        // Sets the drag anchor when the tween completes; OnMouseDown sets it when one is killed.
        currentPos = tools[currentTool];
    }
}
