/*
 * Keeps the score and state of a round. Touch and Miss are called from outside for each hit and
 * miss and update the remaining wood, the combo and the lives; Update turns these into the
 * progress bar, the combo text, a loss or a win. A once-per-second timer counts idle seconds that
 * refreshTime resets, and if five are reached, idle fades in the mask and ends the round as a
 * failure. Lose and Win freeze the arms, the radial bars and the player controls, then show the
 * result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gamerule : MonoBehaviour
{
    public bool play = false;

    public GameObject Prop_Rocket;
    public GameObject Prop_Invincibility;
    public GameObject Prop_Save;
    
    public Color gameover;
    public Color finish;
    public Text gameoverText;
    public float WoodNumber;
    public Text life;
    public Text combo;
    private int combocounter = 0;
    
    /// <summary>
    /// Starts at -5, so the first idle timeout comes after ten ticks instead of five; refreshTime
    /// sets it to 0, which gives five ticks from then.
    /// </summary>
    private int time_int = -5;
    public int TotalWoodNumber = 20;
    
    private int lifecounter = 3;

    public GameObject RArm;
    public GameObject LArm;
    public ArmAnim Ranim;
    public ArmAnim Lanim;
    
    public GameObject showup;
    public GameObject win;
    public GameObject dead;
    public GameObject save;
    /// <summary>
    /// Lose and Win keep being called every frame while their condition holds; this flag makes the
    /// dead or win prefab spawn only once.
    /// </summary>
    private bool once = true;
 
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("timer", 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the wood cleared; for example, TotalWoodNumber 20 and WoodNumber 15 give (20
        // - 15) / 20 = 0.25.
        GameObject.Find("Progress").GetComponent<Scrollbar>().value = (TotalWoodNumber - WoodNumber) / TotalWoodNumber;
        if (combocounter > 1) { combo.text = combocounter + " Combos"; }
        else { combo.text = string.Empty; }

        if (time_int >= 5) { idle(); }
        
        // With no lives left, an active save prop is spent instead: one life comes back and the
        // prop is deactivated, so the next time the lives run out, Lose is called.
        if (lifecounter <= 0)
        { if (Prop_Save.activeInHierarchy == false) 
                { Lose(); }
        else 
        { 
                lifecounter += 1; 
                life.text = "免死一次";
                Instantiate(save); 
                life.fontSize = 14; 
                life.color = Color.white;
                Prop_Save.SetActive(false); 
     } }

        if (WoodNumber == 0) { Win(); }
    }

    public int getTime() { return time_int; } //get time
    public void refreshTime() { time_int = 0; //refresh time
        gameover.a = 0;
        GameObject.Find("Mask").GetComponent<Image>().color = gameover; 
    }
    void timer() { time_int++; } 
    void idle() //finish screen
    {
        // Alpha rises by 0.35 per second, so going from 0 to 0.65 takes about 1.9 seconds before
        // the round ends.
        if (gameover.a < 0.65f) 
        {
            GameObject.Find("Mask").GetComponent<Image>().color = gameover; gameover.a += Time.deltaTime * 0.35f;
        }
        else
        { time_int = -5;
            GameObject.Find("Player").GetComponent<DropDown>().control = true;
            GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().sleep = true;
            GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().sleep = true;
            gameoverText.text = "You fail!";
            CancelInvoke("timer"); play = false;
        }
    }


    public void Miss() //miss
    {
        // A life is lost only while the invincibility prop is off; the combo resets either way.
        if (GameObject.Find("Props").GetComponent<PropScript>().InvincibilityStat == false)
        { lifecounter--; LifeNum(); } 
        combocounter = 0;
    }

    public void Touch() //hit
    {
        WoodNumber--;
        combocounter++;

        // From the fifth hit in a row, each hit rolls 0-9: 0, 1 and 2 enable the rocket,
        // invincibility and save props, a 30 percent chance in all, and 3-9 give nothing.
        if (combocounter >= 5)
        {
            int randomNumber = Random.Range(0, 10);
            if (randomNumber < 3)
            {
                if (randomNumber == 0) { Prop_Rocket.SetActive(true); }
                else if (randomNumber == 1) { Prop_Invincibility.SetActive(true); }
                else if (randomNumber == 2) { Prop_Save.SetActive(true); }
                Instantiate(showup, transform.position, transform.rotation);
            }
        }
    }

    public void LifeNum() //life
    {
        life.text = "x " + lifecounter;
        if (lifecounter == 0) { life.color = Color.red; }
    }

    public void Lose() //defeat
    {
        Ranim.setDead(); Lanim.setDead();
        GameObject.Find("Player").GetComponent<Bounce1>().control = false;
        GameObject.Find("Player").GetComponent<Bounce>().control_1 = false;
        GameObject.Find("Player").GetComponent<Bounce>().control_2 = false;
        GameObject.Find("Player").GetComponent<Bounce>().control_3 = false;
        GameObject.Find("Player").GetComponent<DropDown>().control = true;
        GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().sleep = true;
        GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().sleep = true;
        gameover.a = 0.65f;
        GameObject.Find("Mask").GetComponent<Image>().color = gameover;
        gameoverText.text = "You fail!";
        if(once)
        {
            Instantiate(dead, transform.position, transform.rotation);
            once = false;
        }
        CancelInvoke("timer");
        play = false;
    }


    public void Win() //win
    {
        Ranim.setDead(); Lanim.setDead();
        GameObject.Find("R_RadialProgressBar").GetComponent<RPBController>().sleep = true;
        GameObject.Find("L_RadialProgressBar").GetComponent<RPBController>().sleep = true;
        finish.a = 0.65f;
        GameObject.Find("Mask").GetComponent<Image>().color = finish;
        gameoverText.text = "You win!";
        if (once)
        {
            Instantiate(win, transform.position, transform.rotation);
            once = false;
        }
        CancelInvoke("timer");
        play = false;
    }
}
