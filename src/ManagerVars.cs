/*
 * Holds shared game data in one asset: prefabs, audio clips, theme sprites, per-theme platform
 * group lists, story prices and story objects. Scripts get the asset through GetManagerVars and
 * read its fields directly. BgTheme, for example, uses bgThemeSpriteList with an index from 0 to
 * 3.
 */
using UnityEngine;
using System.Collections.Generic;


public class ManagerVars : ScriptableObject
{
    public GameObject characterPre;
    public GameObject normalPlatformPre;
    public GameObject deathEffect;
    public GameObject diamondPre;

    public AudioClip jumpClip;          
    public AudioClip hitClip;
    public AudioClip buttonClip;        //按钮声
    public AudioClip main, story, game;   

    public Sprite         musicOn, musicOff;
    public List<Sprite>   bgThemeSpriteList = new List<Sprite>();
    public List<Sprite>   platformThemeSpriteList = new List<Sprite>();
    public List<GameObject> icePlatformGroupList = new List<GameObject>();      //这些List用于存放各主题平台
    public List<GameObject> grassPlatformGroupList = new List<GameObject>();
    public List<GameObject> firePlatformGroupList = new List<GameObject>();
    public List<GameObject> commonPlatformGroupList = new List<GameObject>();
    public List<int>        storyPriceList = new List<int>();
    public List<GameObject> storyList = new List<GameObject>();
    public List<GameObject> storyItemPreList = new List<GameObject>();

    public float nextXPos = 1f;
    public float nextYPos = 0.88f;


    public static ManagerVars GetManagerVars()      //获取Manager里面的ManagerVars
    {
        // Resources.Load gives null when no asset of this type is found under this name inside a
        // Resources folder. Every call goes back through Resources.Load.
        return Resources.Load<ManagerVars>("Manager VarsContainer");
    }
}
