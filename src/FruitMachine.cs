/*
 * Runs a three-reel slot machine whose outcome is fixed before any reel moves. Begin picks every
 * reel's stopping point in BeginRandom and returns the result at once; after that, Update calls
 * Logic each frame to scroll each reel's texture until it reaches its target. Each reel's target
 * is larger than the one before, and all reels advance at the same speed, so the reels stop from
 * left to right. When the last reel stops, the result and the egg value go to ProcessFruitResult,
 * which Start wires to the logic manager. Begin refuses a new spin while one is running.
 */
using System;
using DG.Tweening;
using UnityEngine;


public class FruitMachine : MonoBehaviour
{
    /// <summary>
    /// Logic indexes currentTimes and randomTimes, which hold three entries, by slot index, so this
    /// array is expected to hold three reels.
    /// </summary>
    public Transform[] _Slots;                          //物体变量
    private bool _isBegin;                                 //是否开始
    private bool _blnRandom;                            //是否随机
    /// <summary>
    /// Target scroll distance per reel, in the same units as currentTimes; a reel stops once its
    /// distance reaches this.
    /// </summary>
    private int[] randomTimes;                          //随机滚动的图案个数
    private int[] currentTimes;                         //当前图案滚动的次数
    /// <summary>
    /// Reels already stopped. Because reels stop in order, Logic starts its loop here and skips
    /// them.
    /// </summary>
    private int finishCount;                            //完成滚动的图案个数

    public event FruitEvent ProcessFruitResult;
    public bool IsRunning
    {
        get { return _isBegin; }
    }

    private int finalResult;
    public delegate void FruitEvent(int result, int egg);

    /// <summary>
    /// Symbol count on one reel, read in Begin. One symbol spans 100 scroll units, so a full turn
    /// is count * 100.
    /// </summary>
    private int count;                                  //位置个数 
    /// <summary>
    /// Scroll units added each frame, so how long a spin takes depends on the frame rate.
    /// </summary>
    private int speed = 20;
    /// <summary>
    /// Index of the matching symbol when all three reels are forced to line up, or -1 for a miss.
    /// </summary>
    private int _results;                               //结果
    private int _Fixed1stlaba = 0;                      //固定第一个滚动的图案
    /// <summary>
    /// Egg value passed along with the result. Reset sets it to -1, and only the egg rule in
    /// BeginRandom assigns it.
    /// </summary>
    private int _Fixedegg = -1;                          //固定图案为蛋

    private bool _blnTeachPos = false;                   //是否是教学水果机的结果集（前15次固定的结果集，教学结束后随机结果集）
    private AudioSource audioSource;

    private static FruitMachine me;
    public static FruitMachine instance
    {
        get { return me; }
    }

    void Awake()
    {
        me = this;
    }

    // Use this for initialization
    void Start()
    {
        randomTimes = new int[3];
        currentTimes = new int[3];
        ProcessFruitResult += logicManager.Instance.resolveFruitMachineResult;
    }

    // Update is called once per frame
    void Update()
    {
        Logic();
    }

    /// <summary>
    /// Clears the reel counters and marks a spin as started; finishCount is reset separately, at
    /// the end of BeginRandom.
    /// </summary>
    private void Reset()
    {
        for (int i = 0; i < randomTimes.Length; i++)
        {
            randomTimes[i] = 0;
        }
        for (int j = 0; j < currentTimes.Length; j++)
        {
            currentTimes[j] = 0;
        }

        _blnTeachPos = false;
        _isBegin = true;
        _blnRandom = true;
        _Fixedegg = -1;
    }

    /// <summary>
    /// Starts a spin and returns its result before the reels stop: -2 if a spin is already running,
    /// -1 for a miss, otherwise the matched symbol index. count is refreshed even when the call is
    /// refused.
    /// </summary>
    public int Begin()
    {
        count = gameManager.Instance._bdm._fruitMachineBaseData.GetSize();
        if (_isBegin)
        {
            return -2;
        }
        Reset();
        BeginRandom();
        audioSource = SoundManager.Instance.PlaySoundOverlap(SoundType.game_slot, false);//播放音效

        return _results;
    }

    void Logic()
    {
        // Movement is counted per frame rather than scaled by deltaTime, so this check is what
        // freezes the reels during a pause.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (_isBegin)
        {
            // Height of one full turn of a reel, in scroll units.
            int mainHeight = count * 100;
            if (finishCount < _Slots.Length)
            {
                for (int i = finishCount; i < _Slots.Length; i++)
                {
                    // Advances the reel by speed; a reel that would pass (i + 2) turns wraps back
                    // to 0. For example, with count 8, reel 0 wraps past 1600.
                    currentTimes[i] = currentTimes[i] + speed > mainHeight + (i + 1) * mainHeight ? 0 : currentTimes[i] + speed;
                    // Maps scroll distance to a vertical texture offset at 1000 units per texture
                    // height, shifted back by (i + 1) turns. Example: count 8, reel 1 at 2000
                    // gives (2000 - 1600) / 1000 + 0.01 = 0.41.
                    _Slots[i].gameObject.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0, (currentTimes[i] - (i + 1) * mainHeight) / 1000f + 0.01f);

                    // Clamps to the exact target so the texture lands on a symbol; finishCount
                    // rises so later frames skip this reel.
                    if (currentTimes[i] >= randomTimes[i])
                    {
                        currentTimes[i] = randomTimes[i];
                        finishCount += 1;
                        //播放音效
                        SoundManager.Instance.PlaySoundOverlap(SoundType.game_slot_stop, false);
                    }
                }
            }
            //闪烁结束后解析结果
            else
            {
                // Cleared before firing, so a handler can call Begin again without getting -2.
                _isBegin = false;

                // Fires once per spin, on the frame after the last reel stops. Invoking an event
                // with no subscribers throws, so the subscription made in Start must exist by
                // then.
                ProcessFruitResult(_results, _Fixedegg);
                TeachManager.Instance.ShowTeachView(TeachType_View.LaBa_result);
            }
        }
    }

    /// <summary>
    /// 开始随机结果
    /// </summary>
    void BeginRandom()
    {
        // Runs once per Begin, because Reset sets _blnRandom and the end of this method clears it.
        // Reel 0 decides the result; each rule that fires sets all three targets to the same
        // symbol and breaks out of the loop.
        if (_blnRandom)
        {
            Reset();
            for (int i = 0; i < randomTimes.Length; i++)
            {
                currentTimes[i] = 0;

                //第一个老虎机，结果为倍数集
                if (i == 0)
                {
                    #region 规则判断
                    int curRoleType = gameManager.Instance._hero;

                    gameManager.Instance._dataManager.UpdateAllLaBaNum(curRoleType);
                    _Fixed1stlaba = gameManager.Instance._bdm._otherBaseData
                        .isFixedLaba1st(gameManager.Instance._dataManager.allLabaNum[curRoleType], curRoleType);

                    if (_Fixed1stlaba >= 0)
                    {
                        // Fixed-symbol rule. Example with count 8 and index 2: targets are 300 +
                        // 800 = 1100, then 1900 and 2700. These are exactly one turn apart, so
                        // every reel shows offset 0.3, the same symbol.
                        randomTimes[i] = _Fixed1stlaba + 1;
                        _results = randomTimes[i] - 1;
                        randomTimes[i] *= 100;
                        randomTimes[i] += count * 100;
                        randomTimes[i + 1] = randomTimes[i] + count * 100;
                        randomTimes[i + 2] = randomTimes[i + 1] + count * 100;
                        break;
                    }

                    _Fixedegg = gameManager.Instance._bdm._otherBaseData
                        .isFixedLabaEgg(gameManager.Instance._dataManager.allLabaNum[curRoleType], curRoleType);
                    if (_Fixedegg >= 0)
                    {
                        // The egg rule always lands on symbol index 5.
                        randomTimes[i] = 6;
                        _results = randomTimes[i] - 1;
                        randomTimes[i] *= 100;
                        randomTimes[i] += count * 100;
                        randomTimes[i + 1] = randomTimes[i] + count * 100;
                        randomTimes[i + 2] = randomTimes[i + 1] + count * 100;
                        break;
                    }

                    if (gameManager.Instance._bdm._otherBaseData
                        .isFixedLaba777(gameManager.Instance._dataManager.allLabaNum[curRoleType], curRoleType))
                    {
                        // The isFixedLaba777 rule always lands on symbol index 4.
                        randomTimes[i] = 5;
                        _results = randomTimes[i] - 1;
                        randomTimes[i] *= 100;
                        randomTimes[i] += count * 100;
                        randomTimes[i + 1] = randomTimes[i] + count * 100;
                        randomTimes[i + 2] = randomTimes[i + 1] + count * 100;
                        break;
                    }

                    // Weighted draw: GetIndex turns a roll of 1 to 100, plus the hero, into a
                    // symbol index for reel 0.
                    randomTimes[i] = gameManager.Instance._bdm._fruitMachineBaseData
                        .GetIndex(
                            UnityEngine.Random.Range(1, 101),
                            gameManager.Instance._hero) + 1;
                    // A second roll, checked by blnSame, decides whether the other reels copy reel
                    // 0; if they do, the spin is a match.
                    if (gameManager.Instance._bdm._fruitMachineBaseData.blnSame(
                        randomTimes[i] - 1, UnityEngine.Random.Range(1, 101), 0))
                    {
                        _results = randomTimes[i] - 1;
                        randomTimes[i] *= 100;
                        randomTimes[i] += count * 100;
                        randomTimes[i + 1] = randomTimes[i] + count * 100;
                        randomTimes[i + 2] = randomTimes[i + 1] + count * 100;
                        break;
                    }

                    #endregion
                }
                else
                {
                    randomTimes[i] = UnityEngine.Random.Range(1, count + 1);
                }

                // Reached only when no rule fired for reel 0, so the spin counts as a miss. Reels
                // 1 and 2 then get independent random symbols, which may still happen to equal
                // reel 0's.
                _results = -1;

                // Symbol k becomes k * 100 plus (i + 1) full turns, which matches the shift Logic
                // subtracts. Example: count 8, reel 2, symbol 3 gives 300 + 2400 = 2700.
                randomTimes[i] *= 100;
                randomTimes[i] += (i + 1) * (count * 100);
            }
            // Reset here rather than in Reset so that Logic starts from the first reel.
            finishCount = 0;
            _blnRandom = false;
        }
    }
    /// <summary>
    /// Stops the spin sound that Begin started and drops the reference to it.
    /// </summary>
    public void StopSoundEffect()
    {
        SoundManager.Instance.StopSoundOverlap(audioSource);
        audioSource = null;
    }
}
