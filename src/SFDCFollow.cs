using UnityEngine;

/// <summary>
/// The one the hero saved: she keeps behind him, and the hero hands her his moves and moods. Each
/// of them plays the animator state of the same name.
/// </summary>
public class SFDCFollow : MonoBehaviour {

    Transform m_Player;
    SFCharactor m_Charactor;
    Animator anim;
    /// <summary>
    /// Her place from the hero: a step and a half behind on foot, close at his side in the air.
    /// </summary>
    Vector3 walkOffset = new Vector3(-1.5f, 0, 0);
    Vector3 flyOffset = new Vector3(-0.8f, 0.3f, 0);
    Vector3 offset;
    bool isFlying;
    bool hadCry;

	void Start () {
        m_Player = SFGameManager.Manager().GetPlayerObj().transform;
        m_Charactor = m_Player.GetComponent<SFCharactor>();
        anim = GetComponent<Animator>();
        offset = walkOffset;
        m_Charactor.ImTheOneYouHadSave(gameObject);
        transform.position = m_Player.position + offset;
        Run();
	}

    /// <summary>
    /// In LateUpdate, so she takes the place the hero has after his move of this frame.
    /// </summary>
	void LateUpdate () {
        // Once the hero is over she stops where she is and cries.
        if (m_Charactor.m_state == SFCharactor.State.Over)
        {
            if (!hadCry)
            {
                hadCry = true;
                Cry();
            }
            return;
        }
        // She keeps her place in x, and follows his height with a lag, so she takes his jumps a
        // moment after him; in the air she keeps up faster.
        Vector3 pos = transform.position;
        Vector3 target = m_Player.position + offset;
        pos.x = target.x;
        pos.y = Mathf.Lerp(pos.y, target.y, Time.deltaTime * (isFlying ? 10f : 6f));
        transform.position = pos;
	}

    void Play(string state)
    {
        if (anim)
        {
            anim.Play(state);
        }
    }

    /// <summary>
    /// The hero rides a cloud or dashes through the air: she goes along at his side.
    /// </summary>
    public void FollowMe()
    {
        isFlying = true;
        offset = flyOffset;
        Play("Fly");
    }

    public void NormalState()
    {
        isFlying = false;
        offset = walkOffset;
        Play("Run");
    }

    public void Run()
    {
        Play("Run");
    }

    public void Jump()
    {
        Play("Jump");
    }

    public void DoubleJump()
    {
        Play("DoubleJump");
    }

    public void IFly()
    {
        Play("Fly");
    }

    public void Angry()
    {
        Play("Angry");
    }

    public void Cry()
    {
        Play("Cry");
    }

    public void Scare()
    {
        Play("Scare");
    }

    public void Happy()
    {
        Play("Happy");
    }
}
