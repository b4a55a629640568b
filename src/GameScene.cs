/*
 * Runs one level of a word-search puzzle on a 5x5 letter grid. Start loads the stored level's text
 * resource into letterStr and the target word lists, may mirror the grid, and spawns letter
 * sprites plus up to eight hint slots at positions derived from the screen size. Update turns a
 * held pointer into a chain of adjacent cells. On release, CheckResult reveals a matched hint and,
 * once every word is found, advances the stored level and shows the success canvas. bArr, lLst,
 * wordLst and successWordLst serve random-path helpers that place words into the grid.
 */
using UnityEngine;
using TMPro;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameScene : MonoBehaviour
{

    public TextAsset texAsset;
    public GameObject letterPrefab;
    public GameObject letterSearchPrefab;

    public Text txtLevel;
    public Text txtShow;

    public GameObject canvasSuccess;
    public GameObject canvasGuide;

    /// <summary>
    /// Letters of the current drag in touch order, built from each touched letter object's name;
    /// CheckResult compares it with the upper-case words in searchWordLst.
    /// </summary>
    string resultStr = string.Empty;

    bool gameEnded = false;
    /// <summary>
    /// True from press to release; while it is set, Update re-tests the pointer every second frame,
    /// using countMove as the frame counter.
    /// </summary>
    bool isMouseMoving = false;
    bool touchAllowed = true;
    int countMove = 0;

    /// <summary>
    /// Cells already in the current drag. CheckMouseMoveOverLetters skips them, so a drag cannot
    /// revisit a cell, and ResetTouchArr clears them along with their highlight.
    /// </summary>
    bool[,] touchArr;
    /// <summary>
    /// Touched cells in order. The last entry is the cell the next one must be adjacent to, and the
    /// whole list is the LineRenderer's path.
    /// </summary>
    List<INDEX> touchIndexLst = new List<INDEX>();
    LineRenderer lineRenderer;

    /// <summary>
    /// Side of one grid cell in screen pixels. GetPos writes it in Start, and it is reused for
    /// sprite scaling, the hit boxes and the hint layout.
    /// </summary>
    float gDesignWidth = 1f;
    /// <summary>
    /// Scale InstGO gives a letter sprite; a touched letter grows to 1.12 times this and
    /// ResetTouchArr restores it.
    /// </summary>
    float item_scale;

    int numRow = 5, numCol = 5;

    /// <summary>
    /// World-space centres of the cells, indexed [row, column]; row 0 is the lowest on screen
    /// because screen y grows upward.
    /// </summary>
    Vector2[,] gPosArr;
    GameObject[,] letters;
    string[,] letterStr;
    /// <summary>
    /// Marks cells the generation helpers have already filled; FindPurePath, GetPureNeighbors and
    /// InstLetter leave such cells alone.
    /// </summary>
    bool[,] bArr;

    /// <summary>
    /// Paths of words placed by FindWord, one list of cells per word, in the same order as
    /// successWordLst.
    /// </summary>
    List<List<INDEX>> lLst = new List<List<INDEX>>();
    /// <summary>
    /// Candidate words grouped by length; FindWord reads entry length - 4, so entry 0 must hold the
    /// 4-letter words.
    /// </summary>
    List<List<string>> wordLst = new List<List<string>>();
    List<string> successWordLst = new List<string>();

    public static GameScene Inst;

    List<string> searchWordLst = new List<string>();
    List<string> searchQWordLst = new List<string>();
    List<bool> searchFound = new List<bool>();
    /// <summary>
    /// Hint slots in a 2x4 grid, filled row by row for the first searchWordLst.Count entries; the
    /// remaining slots stay null.
    /// </summary>
    GameObject[,] searchLetters;

    string[] alphabet = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
    #region Unity Functions

    void Awake()
    {

        // Update samples the pointer every second frame, so at 60 fps that is about 30 checks a
        // second.
        Application.targetFrameRate = 60;

        // Half the screen height divided by 100 makes one world unit equal 100 screen pixels on an
        // orthographic camera.
        Camera.main.orthographicSize = Screen.height / 100f / 2f;

        // When the scene is reloaded, the previous instance is destroyed. Unity's overloaded
        // equality makes that stale reference compare equal to null, so the new instance takes
        // over. Any other live duplicate destroys itself.
        if (Inst == null)
        {

            Inst = this;
        }
        else if (Inst != this)
        {

            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

        // A stored FIRST_PLAY of 0 means the guide has not been shown; it is set to 1 at once so
        // the guide appears only on that first run.
        if (Common.GetInt(Common.FIRST_PLAY) == 0)
        {

            Common.SetInt(Common.FIRST_PLAY, 1);
            canvasGuide.SetActive(true);
        }

        letters = new GameObject[numRow, numCol];
        letterStr = new string[numRow, numCol];

        // GetPos must run before item_scale and InstSearchLetters, because both read the
        // gDesignWidth it writes.
        gPosArr = GetPos(numRow, numCol, ref gDesignWidth);

        bArr = new bool[numRow, numCol];
        touchArr = new bool[numRow, numCol];

        // Same factor InstGO computes for letterPrefab, kept so touched letters can be scaled up
        // and back.
        item_scale = gDesignWidth / letterPrefab.GetComponent<SpriteRenderer>().sprite.rect.width;

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                bArr[i, j] = false;
                letterStr[i, j] = string.Empty;
            }
        }

        int currLevel = Common.GetInt(Common.CURR_LEVEL);

        // A stored value at or past MAX_LEVEL restarts at level 0, which the label then shows as 1
        // of MAX_LEVEL.
        if (currLevel >= Common.MAX_LEVEL)
        {

            currLevel = 0;
            Common.SetInt(Common.CURR_LEVEL, currLevel);
        }

        UpdateText(txtLevel, (currLevel + 1).ToString() + " of " + Common.MAX_LEVEL.ToString());

        // Level files are numbered from 0 while the label counts from 1; stored level 4 loads
        // level_4 and shows 5.
        GetLevelInfo("Data/D/level_" + currLevel.ToString());

        // Only eight hint slots exist (2 rows of 4), so extra words are dropped from the end of
        // both index-aligned lists.
        while (searchWordLst.Count > 8)
        {

            searchWordLst.RemoveAt(searchWordLst.Count - 1);
            searchQWordLst.RemoveAt(searchQWordLst.Count - 1);
        }

        for (int i = 0; i < searchWordLst.Count; i++)
        {

            searchFound.Add(false);
        }

        // RndInt(0, 5) yields 0 to 4. The two mirrors commute, so cases 3 and 4 both give a
        // 180-degree turn. The grid stays unchanged, flips left-right or flips top-bottom 1 time
        // in 5 each, and turns 2 times in 5. Mirroring maps adjacent cells to adjacent cells, so
        // any chain spelling a word still spells it.
        int rndSwap = RndInt(0, 5);

        if (rndSwap == 0)
        {
            // do nothing
        }
        else if (rndSwap == 1)
        {
            SwapVertical();
        }
        else if (rndSwap == 2)
        {
            SwapHorizontal();
        }
        else if (rndSwap == 3)
        {

            SwapVertical();
            SwapHorizontal();
        }
        else
        {

            SwapHorizontal();
            SwapVertical();
        }

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                // Each letter object is named after its letter; CheckMouseMoveOverLetters reads
                // that name back to build resultStr.
                letters[i, j] = InstGO(letterPrefab, gPosArr[i, j], gDesignWidth, letterStr[i, j], Common.LETTER_ORDER);
            }
        }

        // Two rows of four slots, matching the eight-word limit above.
        searchLetters = InstSearchLetters(2, 4);

        lineRenderer = gameObject.GetComponent<LineRenderer>();

        // 0.3 world units on a 1334-pixel-high screen, scaled in proportion for other heights.
        float _width = 0.3f * (Screen.height / 1334f);
        lineRenderer.startWidth = _width;
        lineRenderer.endWidth = _width;

        Common.CreateAds();
    }

    #endregion

    #region Swap Functions

    /// <summary>
    /// Mirrors every row left to right. With numCol 5, the bound j &lt; 2.5 lets j reach 2, which
    /// swaps the middle column with itself and changes nothing.
    /// </summary>
    void SwapVertical()
    {

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol / 2f; j++)
            {

                var tmp = letterStr[i, j];
                letterStr[i, j] = letterStr[i, (numCol - 1) - j];
                letterStr[i, (numCol - 1) - j] = tmp;
            }
        }
    }

    /// <summary>
    /// Mirrors the rows top to bottom; for 5 rows, rows 0 and 4 swap, rows 1 and 3 swap, and row 2
    /// swaps with itself.
    /// </summary>
    void SwapHorizontal()
    {

        for (int i = 0; i < numRow / 2f; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                var tmp = letterStr[i, j];
                letterStr[i, j] = letterStr[(numRow - 1) - i, j];
                letterStr[(numRow) - 1 - i, j] = tmp;
            }
        }
    }

    #endregion

    #region Reset Arr

    /// <summary>
    /// Clears the generation state (placed paths, placed words, filled marks and letters) so a new
    /// grid can be built; spawned objects and the search lists are left as they are.
    /// </summary>
    void Reset()
    {

        lLst.Clear();
        successWordLst.Clear();

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                bArr[i, j] = false;
                letterStr[i, j] = string.Empty;
            }
        }
    }

    #endregion

    #region Remove From List

    /// <summary>
    /// Removes the first entry equal to the lower-cased word, so only lower-case entries can match.
    /// </summary>
    void RemoveFromLst(List<string> strLst, string word)
    {

        word = word.ToLower();

        int index = 0;

        for (int i = 0; i < strLst.Count; i++)
        {

            if (strLst[i] == word)
            {

                index = i;
                break;
            }
        }

        strLst.RemoveAt(index);
    }

    #endregion

    #region Write To File

    /// <summary>
    /// Overwrites the file at path with numRow lines of comma-separated letters followed by one
    /// line of placed words. This is the same layout as the first six lines GetLevelInfo reads. The
    /// last line gets no trailing newline.
    /// </summary>
    void WriteToFile(string path)
    {

        StreamWriter outfile = new StreamWriter(path, false);

        for (int i = 0; i < numRow; i++)
        {

            string str = string.Empty;

            for (int j = 0; j < numCol; j++)
            {

                if (j < numCol - 1)
                {

                    str += letterStr[i, j] + ",";
                }
                else
                {

                    str += letterStr[i, j];
                }
            }

            outfile.WriteLine(str);
        }

        string str1 = string.Empty;

        for (int j = 0; j < successWordLst.Count; j++)
        {

            if (j < successWordLst.Count - 1)
            {

                str1 += successWordLst[j] + ",";
            }
            else
            {

                str1 += successWordLst[j];
            }
        }

        outfile.Write(str1);

        outfile.Close();
    }

    #endregion

    #region Check Match Word

    /// <summary>
    /// Returns whether word fits along lst. Filled cells contribute the letter already there,
    /// unfilled cells the matching letter of word upper-cased, and the result must equal word
    /// exactly. For an upper-case word, every filled cell must already hold the right letter. word
    /// needs at least lst.Count letters.
    /// </summary>
    bool CheckMatchWord(List<INDEX> lst, string word)
    {

        bool bReturn = true;

        string wordTransform = string.Empty;

        for (int i = 0; i < lst.Count; i++)
        {

            if (bArr[lst[i].i, lst[i].j])
            {

                wordTransform += letterStr[lst[i].i, lst[i].j];
            }
            else
            {

                wordTransform += word[i].ToString().ToUpper();
            }
        }

        if (word == wordTransform)
        {

            bReturn = true;
        }
        else
        {

            bReturn = false;
        }

        return bReturn;
    }

    #endregion

    #region Copy Lst

    /// <summary>
    /// Returns a new list holding the same strings, so adding or removing entries leaves the source
    /// list unchanged.
    /// </summary>
    List<string> CopyLst(List<string> lst)
    {

        List<string> lstNew = new List<string>();

        for (int i = 0; i < lst.Count; i++)
        {

            lstNew.Add(lst[i]);
        }

        return lstNew;
    }

    #endregion

    #region Find Word

    /// <summary>
    /// Places one random word of the given length. Option 0 walks a path that may cross filled
    /// cells; any other value uses a path limited to unfilled cells. Letters go into the path's
    /// unfilled cells, then the path, the word and the filled marks are recorded.
    /// </summary>
    void FindWord(int length, ref string _word, int option = 0)
    {

        List<INDEX> verifyIndexLst;

        if (option == 0)
        {

            verifyIndexLst = FindMixPath(length);
        }
        else
        {

            verifyIndexLst = FindPurePath(length);
        }

        // wordLst is grouped from 4 letters up, so a length of 6 reads wordLst[2].
        int index = length - 4;

        List<string> lstLocalCpy = wordLst[index];

        int i = RndInt(0, lstLocalCpy.Count);

        _word = lstLocalCpy[i];

        // InstLetter must run before MarkFill: it writes only unmarked cells, so marking first
        // would leave the new letters unwritten.
        InstLetter(verifyIndexLst, lstLocalCpy[i]);
        lLst.Add(verifyIndexLst);

        successWordLst.Add(lstLocalCpy[i]);

        MarkFill(verifyIndexLst);
    }

    #endregion

    #region Mess A List

    /// <summary>
    /// Shuffles in place by swapping random pairs while i stays below 0.75 times the count: 4
    /// entries get 3 swaps, 5 entries get 4. A pair may pick the same index twice, which swaps
    /// nothing.
    /// </summary>
    void MessALst(List<string> lst)
    {

        for (int i = 0; i < lst.Count * 0.75f; i++)
        {

            int randIndex0 = Random.Range(0, lst.Count);
            int randIndex1 = Random.Range(0, lst.Count);

            string tmp = lst[randIndex0];
            lst[randIndex0] = lst[randIndex1];
            lst[randIndex1] = tmp;
        }
    }

    #endregion

    #region Inst Letter

    /// <summary>
    /// Writes letter i of s, upper-cased, into the i-th cell of the path, skipping filled cells so
    /// letters shared with earlier words stay.
    /// </summary>
    void InstLetter(List<INDEX> lst, string s)
    {

        for (int i = 0; i < lst.Count; i++)
        {

            if (!bArr[lst[i].i, lst[i].j])
            {

                letterStr[lst[i].i, lst[i].j] = s[i].ToString().ToUpper();
            }
        }
    }

    #endregion

    #region Path

    /// <summary>
    /// Tries up to 500 random unfilled start cells, walking through any cells, and stops at the
    /// first walk of full length. Otherwise the last, shorter walk is returned, or an empty list
    /// when no cell is unfilled, so callers must check Count.
    /// </summary>
    List<INDEX> FindMixPath(int length)
    {

        List<INDEX> verifyIndexLst = UnFilledLst();
        List<INDEX> verifyTmp = new List<INDEX>();

        if (verifyIndexLst.Count > 0)
        {

            int j = 0;
            while (j < 500)
            {

                int index = RndInt(0, verifyIndexLst.Count);

                j++;

                Debug.Log("Re-Random.");

                verifyTmp = DFS(verifyIndexLst[index], length);

                if (verifyTmp.Count == length)
                {

                    break;
                }

                if (j > 500)
                {

                    Debug.Log("Cannot find a path");
                    break;
                }
            }
        }

        return verifyTmp;
    }

    /// <summary>
    /// Works like FindMixPath, but the walk may use only unfilled cells. It is tried only when at
    /// least length cells are unfilled; otherwise the result is an empty list.
    /// </summary>
    List<INDEX> FindPurePath(int length)
    {

        List<INDEX> verifyIndexLst = UnFilledLst();
        List<INDEX> verifyTmp = new List<INDEX>();

        if (verifyIndexLst.Count >= length)
        {

            int j = 0;
            while (j < 500)
            {

                int index = RndInt(0, verifyIndexLst.Count);

                j++;

                Debug.Log("Re-Random.");

                verifyTmp = DFS(verifyIndexLst[index], length, 1);

                if (verifyTmp.Count == length)
                {

                    break;
                }

                if (j > 500)
                {

                    Debug.Log("Cannot find a path");
                    break;
                }
            }
        }

        return verifyTmp;
    }

    List<INDEX> UnFilledLst()
    {

        List<INDEX> tmp = new List<INDEX>();

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                if (!bArr[i, j])
                {

                    tmp.Add(new INDEX(i, j));
                }
            }
        }

        return tmp;
    }

    void MarkFill(List<INDEX> lst)
    {

        for (int i = 0; i < lst.Count; i++)
        {

            bArr[lst[i].i, lst[i].j] = true;
        }
    }

    /// <summary>
    /// Position of cell (i, j) in lst, or -1 when it is absent.
    /// </summary>
    int PosInLst(int i, int j, List<INDEX> lst)
    {

        int pos = -1;

        for (int k = 0; k < lst.Count; k++)
        {

            if (i == lst[k].i && j == lst[k].j)
            {

                pos = k;
                break;
            }
        }

        return pos;
    }

    #endregion

    #region Update

    void Update()
    {

        // CheckResult clears touchAllowed once the level is solved, which stops all drag handling
        // here.
        if (touchAllowed && !gameEnded)
        {

            if (Input.GetMouseButtonDown(0))
            {
                //Check input  
                isMouseMoving = true;

                // The press itself is tested at once, so the first letter is picked up without
                // waiting.
                CheckMouseMoveOverLetters(Input.mousePosition);

                countMove = 0;
            }
            else if (Input.GetMouseButtonUp(0))
            {

                isMouseMoving = false;

                countMove = 0;

                CheckResult();
            }

            // On the press frame countMove is reset and then raised to 1 here, so the next test
            // comes two frames later and then every second frame until release.
            if (isMouseMoving)
            {

                countMove++;

                if (countMove == 2)
                {

                    CheckMouseMoveOverLetters(Input.mousePosition);

                    countMove = 0;
                }
            }
        }
    }

    #endregion

    #region Change Color

    /// <summary>
    /// Finds the first filled hint slot whose text equals errWord, colours it Common.colorBlur and
    /// replaces its text with word. k counts the slots visited, so only the first
    /// searchWordLst.Count slots, the ones InstSearchLetters filled, are read. bChangedColor ends
    /// the outer loop once a slot changes.
    /// </summary>
    void ChangeColor(string word, string errWord)
    {

        int k = 0;
        for (int i = 0; i < 2; i++)
        {

            bool bChangedColor = false;

            for (int j = 0; j < 4; j++)
            {

                if (k < searchWordLst.Count)
                {

                    string _s = searchLetters[i,j].GetComponentInChildren<TextMeshPro>().text;

                    if (_s == errWord)
                    {

                        bChangedColor = true;

                        searchLetters[i, j].GetComponentInChildren<TextMeshPro>().color = Common.colorBlur;
                        searchLetters[i,j].GetComponentInChildren<TextMeshPro>().text = word;
                        break;
                    }

                    k++;
                }
            }

            if (bChangedColor) {
                break;
            }
        }
    }

    #endregion

    #region Check Finish

    /// <summary>
    /// True when every searchFound entry is set, and also when the list is empty.
    /// </summary>
    bool CheckFinish()
    {

        bool bFinished = true;

        for (int i = 0; i < searchFound.Count; i++)
        {

            if (!searchFound[i])
            {

                bFinished = false;
                break;
            }
        }

        return bFinished;
    }

    #endregion

    #region Check Result

    /// <summary>
    /// Marks at most one unfound word equal to resultStr, so a word listed twice needs two drags.
    /// When all words are found, the chain stays on screen; otherwise the chain, its highlights and
    /// the line are cleared for the next drag.
    /// </summary>
    void CheckResult()
    {

        for (int i = 0; i < searchWordLst.Count; i++)
        {

            if (!searchFound[i] && resultStr == searchWordLst[i])
            {

                searchFound[i] = true;

                ChangeColor(searchWordLst[i].ToUpper(), searchQWordLst[i].ToUpper());

                Common.RightSound();

                break;
            }
        }

        bool bFinished = CheckFinish();

        if (bFinished)
        {
            
            Debug.Log("Finished.");

            touchAllowed = false;

            StartCoroutine(GameSuccess(0.1f));
        }
        else
        {

            resultStr = string.Empty;
            UpdateText(txtShow, resultStr);

            touchIndexLst.Clear();

            ResetTouchArr(numRow, numCol);
            ResetLineRenderer();
        }
    }

    /// <summary>
    /// After the delay, stores the next level number and shows the success canvas, then shows an ad
    /// 0.15 seconds later. Because the level advances here, NextOnClick only reloads and
    /// RePlayOnClick steps back by one.
    /// </summary>
    IEnumerator GameSuccess(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        int currLevel = Common.GetInt(Common.CURR_LEVEL)+1;
        Common.SetInt(Common.CURR_LEVEL, currLevel);
        
        canvasSuccess.SetActive(true);

        StartCoroutine(ShowAds(0.150f));
    }

    #endregion

    #region Reset Line Renderer

    void ResetLineRenderer()
    {

        lineRenderer.positionCount = 0;
    }

    #endregion

    #region Reset Touch Arr

    /// <summary>
    /// Restores scale and white colour on touched cells only and clears their marks; the parameters
    /// shadow the fields of the same name.
    /// </summary>
    void ResetTouchArr(int numRow, int numCol)
    {

        for (int i = 0; i < numRow; i++)
        {

            for (int j = 0; j < numCol; j++)
            {

                if (touchArr[i, j])
                {

                    touchArr[i, j] = false;

                    letters[i, j].transform.localScale = new Vector2(1f * item_scale, 1f * item_scale);
                    letters[i, j].GetComponent<SpriteRenderer>().color = Common.colorWhite;
                }
            }
        }
    }

    #endregion

    #region Get Pos

    /// <summary>
    /// Lays out the cells in screen pixels, converts each centre to world space and returns the
    /// cell side through _gDesignWidth. On 750x1334: cell 0.97*750/6 = 121.25, spacing 20.21,
    /// column centres near 92.1, 233.5, 375, 516.5 and 657.9. The first row sits near y 288, and
    /// each next row is 141.5 higher.
    /// </summary>
    Vector2[,] GetPos(int numRow, int numCol, ref float _gDesignWidth)
    {

        Vector2[,] posArr = new Vector2[numRow, numCol];

        float margin = 0.03f;

        float _width_ = (1f - margin) * Screen.width / (numCol + 1);

        // The cap applies once 97% of the width divided by numCol + 1 exceeds 300 pixels, at
        // screen widths above about 1856.
        if (_width_ > 300)
        {

            _width_ = 300;
        }

        _gDesignWidth = _width_;

        // Divides the leftover width into 6 gaps, one before each of the 5 columns plus one after;
        // with _xOffset this leaves equal space on both sides.
        float spacing = ((1f - margin) * Screen.width - (_width_ * numCol)) / 6f;

        float _xOffset = Screen.width * margin / 2f;
        // Bottom edge of a square of side Screen.width centred vertically.
        float _yOffset = (Screen.height - Screen.width) / 2f;

        float currPosY = _yOffset - _width_ * 1.2f;

        for (int i = 0; i < numRow; i++)
        {

            currPosY += spacing + _width_;

            // Each row starts half a cell left of the margin, so the first step lands the first
            // centre at _xOffset + spacing + w/2.
            float currPosX = _xOffset - _width_ / 2f;

            for (int j = 0; j < numCol; j++)
            {

                currPosX += spacing + _width_;
                posArr[i, j] = Camera.main.ScreenToWorldPoint(new Vector2(currPosX, currPosY));
            }
        }

        return posArr;
    }

    #endregion

    #region ScrToWorldSpace

    Vector2 ScrToWorldSpace(Vector2 pos)
    {

        return Camera.main.ScreenToWorldPoint( pos );

    }

    #endregion

    #region Inst GameObject

    /// <summary>
    /// Spawns a prefab with no rotation, uses _dw divided by the sprite's pixel width as its scale,
    /// and sets its sorting order.
    /// </summary>
    GameObject InstGO(GameObject _go, Vector2 pos, float _dw, int zOrder)
    {

        GameObject goReturn = Instantiate(_go, pos, Quaternion.identity);
        float _s = _dw / goReturn.GetComponent<SpriteRenderer>().sprite.rect.width;

        goReturn.transform.localScale = new Vector2(_s, _s);
        goReturn.GetComponent<SpriteRenderer>().sortingOrder = zOrder;

        return goReturn;
    }

    GameObject InstGO(GameObject _go, Vector2 pos, float _dw, string name, int zOrder)
    {

        GameObject goReturn = InstGO(_go, pos, _dw, zOrder);

        goReturn.name = name;

        TextMeshPro txtMesh = goReturn.GetComponentInChildren<TextMeshPro>();

        txtMesh.text = name;
        // Sorting the text 100 above the sprite keeps the letter drawn on top of its tile.
        txtMesh.sortingOrder = zOrder + 100;

        return goReturn;
    }

    #endregion

    #region Const Functions

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so RndInt(0, n) yields 0 to n - 1.
    /// </summary>
    int RndInt(int start, int end)
    {

        return Random.Range(start, end);
    }

    string RndLetter()
    {

        int index = UnityEngine.Random.Range(0, alphabet.Length);

        return alphabet[index];
    }


    #endregion

    #region Find Path From DFS

    /// <summary>
    /// Builds a random walk of up to length cells from root. Each step moves to a random neighbour
    /// not already on the walk, using all eight directions, or only unfilled cells when d is not 0.
    /// There is no backtracking: once the last cell has no free neighbour, the remaining steps add
    /// nothing and the walk comes back short.
    /// </summary>
    List<INDEX> DFS(INDEX root, int length, int d = 0)
    {

        List<INDEX> lst = new List<INDEX>();
        lst.Add(root);

        for (int i = 1; i < length; i++)
        {

            INDEX lastIndex = lst[lst.Count - 1];

            List<INDEX> validNeighborLst;

            if (d == 0)
            {

                validNeighborLst = GetNeighbors(lastIndex.i, lastIndex.j);
            }
            else
            {

                validNeighborLst = GetPureNeighbors(lastIndex.i, lastIndex.j);
            }

            RevSameIndexFromNeighborLst(lst, validNeighborLst);

            if (validNeighborLst.Count > 0)
            {

                int index = RndInt(0, validNeighborLst.Count);
                lst.Add(validNeighborLst[index]);
            }
        }

        return lst;
    }

    /// <summary>
    /// Removes in place every neighbour already on the walk. j is the read position and advances
    /// only when nothing was removed, because RemoveAt shifts the next entry into slot j; size
    /// fixes the pass count at the original length.
    /// </summary>
    void RevSameIndexFromNeighborLst(List<INDEX> _searchingLst, List<INDEX> _neighborLst)
    {

        int size = _neighborLst.Count;
        int j = 0;

        for (int i = 0; i < size; i++)
        {

            bool isSame = false;
            for (int k = 0; k < _searchingLst.Count; k++)
            {

                if (IsSameIndex(_searchingLst[k], _neighborLst[j]))
                {

                    isSame = true;
                    _neighborLst.RemoveAt(j);
                    break;
                }
            }

            if (!isSame)
            {

                j++;
            }
        }
    }

    bool IsSameIndex(INDEX index0, INDEX index1)
    {

        if (index0.i == index1.i && index0.j == index1.j)
        {

            return true;
        }

        return false;
    }

    /// <summary>
    /// All in-bounds cells among the eight around (i, j): 8 inside the grid, 5 on an edge, 3 in a
    /// corner.
    /// </summary>
    List<INDEX> GetNeighbors(int i, int j)
    {

        List<INDEX> neighborsLst = new List<INDEX>();

        for (int k = i - 1; k <= i + 1; k++)
        {

            for (int l = j - 1; l <= j + 1; l++)
            {

                if (k >= 0 && k < numRow && l >= 0 && l < numCol && !(k == i && l == j))
                {

                    neighborsLst.Add(new INDEX(k, l));
                }
            }
        }

        return neighborsLst;
    }

    /// <summary>
    /// Same as GetNeighbors, but drops cells marked in bArr.
    /// </summary>
    List<INDEX> GetPureNeighbors(int i, int j)
    {

        List<INDEX> neighborsLst = new List<INDEX>();

        for (int k = i - 1; k <= i + 1; k++)
        {

            for (int l = j - 1; l <= j + 1; l++)
            {

                if (k >= 0 && k < numRow && l >= 0 && l < numCol && !(k == i && l == j) && !bArr[k, l])
                {

                    neighborsLst.Add(new INDEX(k, l));
                }
            }
        }

        return neighborsLst;
    }

    #endregion

    #region List Of Words

    /// <summary>
    /// Copies the words of exactly length letters, or all words when length is 0 or less.
    /// </summary>
    List<string> ListOfWords(string[] words, int length = 0)
    {

        List<string> tmp = new List<string>();

        for (int i = 0; i < words.Length; i++)
        {

            if (length > 0)
            {

                if (words[i].Length == length)
                {

                    tmp.Add(words[i]);
                }
            }
            else
            {

                tmp.Add(words[i]);
            }
        }

        return tmp;
    }

    #endregion

    #region ReadAllLines

    /// <summary>
    /// Splits on newlines and strips carriage returns, so files saved with either line ending give
    /// the same lines.
    /// </summary>
    string[] ReadAllLines(TextAsset textFile)
    {

        string[] arr = textFile.text.Split('\n');

        for (int i = 0; i < arr.Length; i++)
        {

            arr[i] = arr[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
        }

        return arr;
    }

    #endregion

    #region Get Level Info

    void GetLevelInfo(string fileName)
    {

        List<string> localLst = new List<string>();

        // A missing resource makes tasset null, and the next line then throws.
        TextAsset tasset = Resources.Load(fileName) as TextAsset;
        string[] arr = tasset.text.Split('\n');

        for (int i = 0; i < arr.Length; i++)
        {

            arr[i] = arr[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
            localLst.Add(arr[i]);
        }

        for (int i = 0; i < numRow; i++)
        {
            
            string[] array = localLst[i].Split(',');

            for (int j = 0; j < array.Length; j++)
            {

                letterStr[i, j] = array[j] + "";
            }
        }

        string[] array_0 = localLst[5].Split(',');

        for (int i = 0; i < array_0.Length; i++)
        {

            searchWordLst.Add(array_0[i].ToUpper());
        }

        string[] array_1 = localLst[6].Split(',');

        for (int i = 0; i < array_1.Length; i++)
        {

            // Each '?' is shown as '_' in the hint slots; hints are upper-cased only when
            // displayed or compared.
            string word = array_1[i].Replace("?", "_");

            searchQWordLst.Add(word);
        }
    }

    #endregion

    #region Search Letters

    /// <summary>
    /// Lays out the hint slots in the band from 100 reference pixels below the top down to the
    /// grid's top edge. 30% of the band is padding, and the rest is split into row bands. Row 0
    /// always gets col evenly spaced positions, and row 1 gets searchWordLst.Count - 4 positions,
    /// centred. row must be at least 2 whenever there are more than 4 words.
    /// </summary>
    GameObject[,] InstSearchLetters(int row, int col, int maxRow = 2)
    {
        GameObject[,] goArr = new GameObject[row, col];

        float stY = Screen.height - 100f * (Screen.height / 1334f);

        // Screen y of the top edge of the topmost grid row, the last row in gPosArr.
        float btnY = Camera.main.WorldToScreenPoint(gPosArr[numRow - 1, numCol - 1]).y + gDesignWidth / 2f;

        float height = stY - btnY;

        float fraction = 0.3f;

        float width = 0.1f * Screen.width;

        float _width = Screen.width - width;

        float newHeight = fraction * height;

        float w = _width / col;
        float h = (height - newHeight) / row;

        Vector2[,] posArr = new Vector2[row, col];

        // On 750x1334: stY 1234, grid top near 914, band 320, padding 96, row height near 112 and
        // slot width 168.75. Row 0 sits near y 1130, with centres near 121.9, 290.6, 459.4 and
        // 628.1.
        float _posY = stY - newHeight / 2f + h / 2f;
        for (int i = 0; i < 1; i++)
        {

            _posY -= h;

            float _posX = width / 2.0f - w / 2f;

            for (int j = 0; j < col; j++)
            {

                _posX += w;
                posArr[i, j] = Camera.main.ScreenToWorldPoint(new Vector2(_posX, _posY));
            }
        }

        int size = searchWordLst.Count - 4;
        int firstIndex_0 = 1;

        _posY -= h;

        // Centres the shorter second row: with 2 words there, _col is 412.5 and the slots land
        // near x 290.6 and 459.4.
        float _col = Screen.width - size * w;
        float _posX_0 = _col / 2f - w / 2f;
        for (int i = 0; i < size; i++)
        {

            _posX_0 += w;
            posArr[firstIndex_0, i] = Camera.main.ScreenToWorldPoint(new Vector2(_posX_0, _posY));
        }
        
        // Objects are spawned row by row for the first noLetters slots, the same order ChangeColor
        // walks them in.
        int k = 0, noLetters = searchWordLst.Count;
        for (int i = 0; i < row; i++)
        {

            for (int j = 0; j < col; j++)
            {

                if (k < noLetters)
                {

                    goArr[i, j] = InstGO(letterSearchPrefab, posArr[i, j], w, searchQWordLst[k].ToUpper(), 1);
                    k++;
                }
                else
                {
                    
                    break;
                }
            }
        }

        return goArr;
    }

    #endregion

    #region Button Functions

    /// <summary>
    /// ResetScene reloads GameScene after a pause; the stored level is unchanged, so the same level
    /// restarts.
    /// </summary>
    public void BtnResetOnClick()
    {

        SceneManager.LoadScene("ResetScene");
    }

    void UpdateText(Text txt, string s)
    {

        txt.text = s;
    }

    #endregion

    #region Check Mouse Move
    /// <summary>
    /// Chebyshev distance of at most 1, so diagonal cells count; the cell itself also passes, but
    /// the caller already skips touched cells.
    /// </summary>
    bool IsNeighbor(INDEX root, int _i, int _j)
    {

        int di = Mathf.Abs(root.i - _i);
        int dj = Mathf.Abs(root.j - _j);

        if (di <= 1 && dj <= 1)
        {

            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds at most one cell per call: the first untouched cell whose hit box contains pos and that
    /// is adjacent to the last selected cell, or any such cell when the chain is empty.
    /// </summary>
    void CheckMouseMoveOverLetters(Vector2 pos)
    {

        for (int i = 0; i < numRow; i++)
        {

            bool touchFlag = false;

            for (int j = 0; j < numCol; j++)
            {

                if (!touchArr[i, j])
                {


                    Vector2 currPos = Camera.main.WorldToScreenPoint(letters[i, j].transform.position);

                    // The hit box is the central 80% of the cell, 0.4 cell widths either side of
                    // the centre, leaving gaps between neighbouring boxes.
                    Rect rect = new Rect(currPos.x - gDesignWidth * 0.4f, currPos.y - gDesignWidth * 0.4f, gDesignWidth * 0.8f, gDesignWidth * 0.8f);

                    if (rect.Contains(pos))
                    {

                        bool b = true;
                        if (touchIndexLst.Count == 0)
                        {

                            b = true;
                        }
                        else
                        {

                            b = IsNeighbor(touchIndexLst[touchIndexLst.Count - 1], i, j);
                        }

                        if (!b)
                        {

                            // A non-adjacent hit is ignored and the scan goes on to the next cell.
                            continue;
                        }

                        touchArr[i, j] = true;

                        letters[i, j].GetComponent<SpriteRenderer>().color = Common.colors[0];
                        letters[i, j].transform.localScale = new Vector2(1.120f * item_scale, 1.120f * item_scale);

                        TouchSound();

                        touchIndexLst.Add(new INDEX(i, j));

                        DrawLineRenderer();

                        // The letter comes from the object name set by InstGO, which reflects
                        // letterStr after any mirroring.
                        resultStr += letters[i, j].name;
                        UpdateText(txtShow, resultStr);

                        touchFlag = true;
                        break;
                    }
                }
            }

            if (touchFlag)
            {

                break;
            }
        }
    }

	void TouchSound(){

		Common.ClickSound ();
	}

    /// <summary>
    /// Rebuilds the line through the world centres of all touched cells in order and sets its width
    /// to a fixed 0.2 world units from then on.
    /// </summary>
    void DrawLineRenderer()
    {

        lineRenderer.positionCount = touchIndexLst.Count;

        for (int i = 0; i < touchIndexLst.Count; i++)
        {

            lineRenderer.SetPosition(i, gPosArr[touchIndexLst[i].i, touchIndexLst[i].j]);
        }

        lineRenderer.startWidth = 0.2f;
        lineRenderer.endWidth = 0.2f;
    }
    #endregion

    #region Show Ads

    IEnumerator ShowAds(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        Common.ShowAds();
    }

    #endregion

    #region Next OnClick

    /// <summary>
    /// Reloads GameScene, which loads the level GameSuccess already stored.
    /// </summary>
    public void NextOnClick()
    {

		Common.ClickSound ();

        SceneManager.LoadScene("GameScene");
    }

    /// <summary>
    /// Steps the stored level back by one before reloading; solving level 3 stores 4, and replay
    /// stores 3 again.
    /// </summary>
    public void RePlayOnClick()
    {

		Common.ClickSound ();

        int currLevel = Common.GetInt(Common.CURR_LEVEL);
        currLevel--;

        Common.SetInt(Common.CURR_LEVEL, currLevel);

        SceneManager.LoadScene("GameScene");
    }

    #endregion

    #region Rate OnClick

    /// <summary>
    /// Plays the click sound and hands off to Common.Rate.
    /// </summary>
    public void RateOnClick()
    {

		Common.ClickSound ();

        Common.Rate();
    }

    #endregion

    #region Button Got It OnClick

    /// <summary>
    /// Hides the first-run guide shown by Start.
    /// </summary>
    public void BtnGotItOnClick()
    {

		Common.ClickSound ();

        canvasGuide.SetActive(false);
    }

    #endregion
}
