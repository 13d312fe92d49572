/*
 * Picks this object's background sprite once, when it starts. Pass rolls a random number from a
 * range set by how many story chapters are unlocked, ChangeSection maps that number to one of four
 * theme indexes, and Start shows the sprite at that index. Pass must run before ChangeSection,
 * because ChangeSection reads the number that Pass writes.
 */
using UnityEngine;

public class BgTheme : MonoBehaviour
{

    private SpriteRenderer  m_spriteRenderer;
    private ManagerVars     vars;                   //引用ManagerVars的实例，用于访问背景Sprites

    private int SectionIndex;
    private int int_diamondcount;

	void Start ()
    {
        vars = ManagerVars.GetManagerVars();
        Pass();
        m_spriteRenderer = this.GetComponent<SpriteRenderer>();
        ChangeSection();
        // The list needs at least four sprites, since SectionIndex can be 0 to 3.
        m_spriteRenderer.sprite = vars.bgThemeSpriteList[SectionIndex];    //依据钻石数来变换背景主题
	}

    void ChangeSection()
    {
        //分为了四种主题

        if (int_diamondcount >= 0 && int_diamondcount < 200) 
        {
            SectionIndex = 0;
        }
        else if (int_diamondcount >= 200 && int_diamondcount < 600) 
        {
            SectionIndex = 1;
        }
        else if (int_diamondcount >= 600 && int_diamondcount < 1500) 
        {
            SectionIndex = 2;
        }
        else if (int_diamondcount >= 1500) 
        {
            SectionIndex = 3;
        }
    }

    /// <summary>
    /// Unity's integer Random.Range leaves out its upper bound, so each roll stays inside its theme
    /// band. For example, Range(201, 600) gives 201 to 599, which ChangeSection maps to index 1. If
    /// the unlocks match none of the four patterns, such as chapter 2 unlocked without chapter 1,
    /// the count stays 0 and the theme stays 0.
    /// </summary>
    void Pass()      
    { 
        bool[] Status = new bool[4];     //用于记录每个章节的解锁情况
        Status[0] = true;
        Status[1] = GameManager.Instance.GetStoryUnlocked(1);
        Status[2] = GameManager.Instance.GetStoryUnlocked(2);
        Status[3] = GameManager.Instance.GetStoryUnlocked(3);

        if (Status[0] == true && Status[1] == false && Status[2] == false && Status[3] == false) 
        {
            int_diamondcount = Random.Range(1, 200);
        }
        else if (Status[0] == true && Status[1] == true && Status[2] == false && Status[3] == false) 
        {
            int_diamondcount = Random.Range(201, 600);
        }
        else if (Status[0] == true && Status[1] == true && Status[2] == true && Status[3] == false) 
        {
            int_diamondcount = Random.Range(601, 1500);
        }
        else if (Status[0] == true && Status[1] == true && Status[2] == true && Status[3] == true) 
        {
            int_diamondcount = Random.Range(1501, 1600);
        }
    }
}
