/*
 * Drives a character's Animator from public calls: each method cross-fades to the state sharing
 * its name, and most then schedule SE[0] to repeat through the Ashioto coroutine, while dd_umb
 * plays SE[1] once and sp1 adds SE[2] through Jyan. The animator reference is set only in Start,
 * so none of these methods may run before Start. Coroutines are never stopped here, so earlier
 * sound schedules keep running alongside a new call. SE needs at least three clips for every
 * method to work.
 */
using UnityEngine;
using System.Collections;

public class CharaInout_Akari : MonoBehaviour {

    Animator animator;
    /// <summary>
    /// Clip slots by index: Ashioto repeats 0, dd_umb plays 1, and Jyan plays 2.
    /// </summary>
    public AudioClip[] SE;
    GameObject objUmb;
    // Use this for initialization
    void Start () {
        // Looked up once; every method below dereferences it, so a missing Animator throws on the
        // first call.
        animator = GetComponent<Animator>();

    }

    public void t1_sm_umb_wait()
    {
        // A zero duration switches to the state at once, and this call plays no sound.
        animator.CrossFade("t1_sm_umb_wait", 0.0f);
    }


    public void t1_sm_umb()
    {
        animator.CrossFade("t1_sm_umb", 0.0f);
        StartCoroutine(Ashioto(2, 0.5f,0));
    }
    public void sl_sm_umb()
    {
        animator.CrossFade("sl_sm_umb", 1.0f);
        // Plays SE[0] at 0.5 s and 1.8 s: a 0.5 delay, one clip, a 1.3 wait, the second clip, then
        // a last 1.3 s wait before the coroutine ends.
        StartCoroutine(Ashioto(2, 1.3f,0.5f));
    }
    public void sl_sd_umb()
    {
        animator.CrossFade("sl_sd_umb", 1.0f);
        StartCoroutine(Ashioto(2, 1.3f, 0.5f));
    }
    public void sp2_action()
    {
        animator.CrossFade("sp2_action", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0));
    }public void sp2_action_full()
    {
        animator.CrossFade("sp2_action_full", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0));
    }
    public void sl_sm_umb_action()
    {
        animator.CrossFade("sl_sm_umb_action", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void op_sm_umb()
    {
        animator.CrossFade("op_sm_umb", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void op_sd_umb()
    {
        animator.CrossFade("op_sd_umb", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void op_sd_nor()
    {
        animator.CrossFade("op_sd_nor", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void ca_sd_umb()
    {
        animator.CrossFade("ca_sd_umb", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void ca_sd_nor()
    {
        animator.CrossFade("ca_sd_nor", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
   
    public void sp0_0()
    {
        animator.CrossFade("sp0_0", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void sp0_1()
    {
        animator.CrossFade("sp0_1", 0f);
        StartCoroutine(Ashioto(2, 1.2f, 0.4f));
    }  public void sp0_1action()
    {
        animator.CrossFade("sp0_1action", 0f);
        StartCoroutine(Ashioto(1, 0.5f, 0f));
    }
    public void cw_sm_umb()
    {
        animator.CrossFade("cw_sm_umb", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void cw_sd_nor()
    {
        animator.CrossFade("cw_sd_nor", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void dd_umb()
    {
        animator.CrossFade("dd_umb", 0.0f);
        // Plays one clip immediately with no coroutine, so it is neither delayed nor repeated.
        GetComponent<AudioSource>().PlayOneShot(SE[1]);
    }
    public void dd_umb_after()
    {
        animator.CrossFade("dd_umb_after", 1.3f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    } 
    public void four_umb()
    {
        animator.CrossFade("four_umb", 1.3f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void four_nor()
    {
        animator.CrossFade("four_nor", 1.3f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void t1_sm_nor()
    {
        animator.CrossFade("t1_sm_nor", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void t1_sm_nor_half1()
    {
        animator.CrossFade("t1_sm_nor_half1", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }  public void t1_sm_nor_half2()
    {
        animator.CrossFade("t1_sm_nor_half2", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void t1_sm_off()
    {
        animator.CrossFade("t1_sm_off", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void t2_sd_nor()
    {
        animator.CrossFade("t2_sd_nor", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void t2_sd_off()
    {
        animator.CrossFade("t2_sd_off", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 0.0f));
    }
    public void sp1()
    {
        animator.CrossFade("sp1", 0.0f);
        // Jyan fires SE[2] at 1.25 s, just before Ashioto's single SE[0] at 1.3 s.
        StartCoroutine(Jyan(1.25f));
        StartCoroutine(Ashioto(1, 0.5f, 1.3f));
    }
    public void sp2()
    {
        animator.CrossFade("sp2", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 1.3f));
    } public void sp3()
    {
        animator.CrossFade("sp3", 0.0f);
        StartCoroutine(Ashioto(1, 0.5f, 1.3f));
    }
    /// <summary>
    /// Plays SE[0] kaisu times, kankaku seconds apart, after a beforewait delay; a kaisu of zero or
    /// less plays nothing.
    /// </summary>
    IEnumerator Ashioto(int kaisu, float kankaku,float beforewait)
    {
        // Even a zero wait defers the first clip to a later frame instead of playing it inside the
        // calling method.
        yield return new WaitForSeconds(beforewait);
        int count = 0;
        while (count < kaisu)
        {
            GetComponent<AudioSource>().PlayOneShot(SE[0]);
            count++;
            // The wait also follows the last clip, so the coroutine outlives the final sound by
            // kankaku.
            yield return new WaitForSeconds(kankaku);
        }
    }
    /// <summary>
    /// Plays SE[2] once after beforewait.
    /// </summary>
    IEnumerator Jyan(float beforewait)
    {
        yield return new WaitForSeconds(beforewait);
        GetComponent<AudioSource>().PlayOneShot(SE[2]);
    }
}
