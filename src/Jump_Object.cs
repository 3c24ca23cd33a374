using UnityEngine;
using DG.Tweening;
/// <summary>
/// Makes one linear jump of height jump, lasting time seconds, after delay.
/// </summary>
public class Jump_Object : MonoBehaviour
{
    public float delay;
    public float time;
    public float jump;

    public Vector2 position;
    public Transform trans_position;

    public bool usePosition;
    public bool useTransform;
    // Start is called before the first frame update
    void Start()
    {
        if (usePosition==true)
        {
            gameObject.transform.DOJump(position, jump, 1, time).SetDelay(delay).SetEase(Ease.Linear);
        }
        // If both flags are set, two jumps run together; trans_position is read only once.
        if (useTransform==true)
        {
            gameObject.transform.DOJump(trans_position.position, jump, 1, time).SetDelay(delay).SetEase(Ease.Linear);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
