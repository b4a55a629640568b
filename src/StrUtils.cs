/*
 * Turns word-list text assets into mixed-length word files. On Start, each asset in texAssetArr is
 * read line by line and its words are split into buckets of exact length 3 to 11. Each bucket gets
 * a partial random shuffle, and the buckets are then drained round-robin into one list, which is
 * appended lower-cased to Assets/Resources/Data5/<asset name>.txt. The other methods build word
 * groups from shared primitives: case-insensitive membership in StrInLst, letters sorted by
 * ReArrangeLst for anagram and containment tests, and first/last-letter matching in StrCompareAZ.
 * Most grouping methods remove entries from the lists they are given.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Random = System.Random;

/// <summary>
/// Runs as a Unity component; Start executes once, before the first frame update of an enabled
/// object.
/// </summary>
public class StrUtils : MonoBehaviour {
  /// <summary>
  /// Single word list read by FilterCompound and WordTreeSearch.
  /// </summary>
  public TextAsset texAsset;
  /// <summary>
  /// Word lists processed by Start, each producing one output file named after the asset.
  /// </summary>
  public TextAsset[] texAssetArr;
  public TextAsset[] inputTAArr;
  // Use this for initialization
  void Start () {

    // Each asset is handled on its own; its buckets and output list are rebuilt on every pass.
    for (int k = 0; k < texAssetArr.Length; k++) {
      string[] words = ReadAllLines (texAssetArr [k]);
      // Words shorter than 3 or longer than 11 characters fall into no bucket and are never
      // written.
      List<string> word3List = ListOfWords (words, 3);
      MessALst (word3List);
      List<string> word4List = ListOfWords (words, 4);
      MessALst (word4List);
      List<string> word5List = ListOfWords (words, 5);
      MessALst (word5List);
      List<string> word6List = ListOfWords (words, 6);
      MessALst (word6List);
      List<string> word7List = ListOfWords (words, 7);
      MessALst (word7List);
      List<string> word8List = ListOfWords (words, 8);
      MessALst (word8List);
      List<string> word9List = ListOfWords (words, 9);
      MessALst (word9List);
      List<string> word10List = ListOfWords (words, 10);
      MessALst (word10List);
      List<string> word11List = ListOfWords (words, 11);
      MessALst (word11List);

      // Round-robin merge: each round takes the current head of every bucket from shortest to
      // longest. For example, buckets [cat, dog] and [bird] yield cat, bird, dog.
      List<string> outPutLst = new List<string> ();
      bool isNotAllEmpty = true;
      int safeInt = 0;
      while (isNotAllEmpty) {
        GetAEle (word3List, outPutLst);
        GetAEle (word4List, outPutLst);
        GetAEle (word5List, outPutLst);
        GetAEle (word6List, outPutLst);
        GetAEle (word7List, outPutLst);
        GetAEle (word8List, outPutLst);
        GetAEle (word9List, outPutLst);
        GetAEle (word10List, outPutLst);
        GetAEle (word11List, outPutLst);

        // The loop ends once all nine buckets are empty; a bucket that runs out early is simply
        // skipped in later rounds.
        isNotAllEmpty = word3List.Count > 0 || word4List.Count > 0 || word5List.Count > 0
          || word6List.Count > 0 || word7List.Count > 0 || word8List.Count > 0 || word9List.Count > 0
          || word10List.Count > 0 || word11List.Count > 0;
        safeInt++;
        // Guard against an endless loop: after more than 100000 rounds, any words still left in
        // the buckets are not written.
        if (safeInt > 100000) {
          Debug.Log ("Break for safe.");
          break;
        }
      }
      // The file is opened for appending, so a second run adds to an existing file rather than
      // replacing it; the Data5 folder must already exist.
      WriteToFile (outPutLst, "Assets/Resources/Data5/" + texAssetArr [k].name + ".txt");
    }
    Debug.Log ("Finished.");
  }

  /// <summary>
  /// Keeps words 3 to 12 characters long that contain no hyphen, dot, bracket, apostrophe or space.
  /// Repeats that differ only in case are dropped, and the first spelling seen is kept.
  /// </summary>
  private List<string> CatFilter(string[] words) {
    List<string> outLst = new List<string>();

    for (int j = 0; j < words.Length; j++) {
      if (words [j].Length >= 3 && words [j].Length <= 12 && !words [j].Contains ("-")
        && !words [j].Contains (".") && !words [j].Contains ("(") && !words [j].Contains (")")
        && !words [j].Contains ("'") && !words [j].Contains (" ")) {
        string tStr = words [j];

        if (!StrInLst (outLst, tStr)) {
          outLst.Add (tStr);
        }
      }
    }
    return outLst;
  }

  /// <summary>
  /// Moves the head of lst to the end of targetLst. An empty lst adds nothing, and an empty-string
  /// head is removed but not copied.
  /// </summary>
  private void GetAEle(List<string> lst, List<string> targetLst) {
    string tStr = "";
    if (lst.Count > 0) {
      tStr = lst[0];
      lst.RemoveAt(0);
    }

    if (tStr.Length > 0) {
      targetLst.Add (tStr);
    }
  }

  /// <summary>
  /// Partial in-place shuffle that swaps two random positions ceil(0.75 × count) times, e.g. 3
  /// swaps for 4 words and 4 swaps for 5. A position may be swapped with itself, and an empty list
  /// is left untouched because the loop never runs.
  /// </summary>
  private void MessALst(List<string> lst) {
    for (int i = 0; i < 0.75F * lst.Count; i++) {
      // Range with int arguments excludes the upper bound, so indices stay within 0..Count-1.
      int key = UnityEngine.Random.Range (0, lst.Count);
      int newKey = UnityEngine.Random.Range (0, lst.Count);
      string tempStr = lst [key];
      lst [key] = lst [newKey];
      lst [newKey] = tempStr;
    }
  }

  /// <summary>
  /// Strips spaces from each word and keeps results longer than three characters, so "ice cream"
  /// becomes "icecream". A log line is written for each word that held a space.
  /// </summary>
  private List<string> FilterAAA(string[] words) {
    List<string> outLst = new List<string> ();
    for (int k = 0; k < words.Length; k++) {
      string tempWord = words [k];
      if (words[k].Contains(" ")) {
        Debug.Log("Yes.");
        tempWord = words[k].Replace(" ", string.Empty);
      }
      if (tempWord.Length > 3) {
        outLst.Add (tempWord);
      }
    }
    return outLst;
  }

  /// <summary>
  /// Finds compound words: each word is cut after firstLength characters and kept as "head,tail"
  /// when, ignoring case, the head is a firstLength-letter word and the tail a (maxLength -
  /// firstLength)-letter word in texAsset. With firstLength 4 and the default 9, "moonlight" gives
  /// "moon,light". When both part lengths are positive, words of any other length fail because one
  /// part cannot match.
  /// </summary>
  private List<string> FilterCompound(List<string> words, int firstLength, int maxLength = 9) {
    List<string> firstLst = new List<string> ();
    List<string> lastLst = new List<string> ();
    List<string> outLst = new List<string> ();

    string[] words1 = ReadAllLines (texAsset);
    List<string> word1List = ListOfWords (words1, firstLength);

    List<string> word2List = ListOfWords (words1, maxLength - firstLength);
    for (int i = 0; i < words.Count; i++) {
      string tStr = words[i];
      string t1Str = string.Empty;
      string t2Str = string.Empty;
      for(int j = 0; j < tStr.Length; j++) {
        if(j < firstLength) {
          t1Str += tStr[j];
        } else {
          t2Str += tStr[j];
        }
      }

      if(StrInLst(word1List, t1Str) && StrInLst(word2List, t2Str)) {
        outLst.Add(t1Str + "," + t2Str);
      }
    }

    return outLst;
  }

  /// <summary>
  /// Logs, for every three-letter word in texAsset, each chain of words that grow by one letter
  /// while keeping the previous word as their prefix.
  /// </summary>
  private void WordTreeSearch() {
    string[] words2s = ReadAllLines (texAsset);
    List<string> word2List = ListOfWords (words2s, 3);

    for (int i = 0; i < word2List.Count; i++) {
      WordTreeLst (words2s, word2List [i], word2List [i]);
    }
  }

  /// <summary>
  /// Depth-first walk: lastStr carries the comma-joined chain so far, and every word one letter
  /// longer that starts with currStr (case-sensitive) extends it. For example, car → card → cards
  /// logs "car,card,cards" when no six-letter word starts with "cards".
  /// </summary>
  private void WordTreeLst(string[] words, string currStr, string lastStr) {
    int nextLimit = currStr.Length + 1;
    // Chains stop growing at nine letters; when currStr has nine or more letters, the call returns
    // without logging.
    if (nextLimit < 10) {
      List<string> nextWordsLst = ListOfWords (words, nextLimit);

      bool foundIt = false;
      for (int j = 0; j < nextWordsLst.Count; j++) {
        if (StrContain_Head (nextWordsLst [j], currStr)) {
          foundIt = true;
          string nextStr = lastStr + "," + nextWordsLst [j];
          WordTreeLst (words, nextWordsLst [j], nextStr);
        }
      }
      // Only a chain that cannot be extended is logged, so a branching word logs nothing itself
      // and each branch is logged at its own end.
      if(!foundIt) {
        Debug.Log(lastStr);
      }
    }
  }

  /// <summary>
  /// True when motherStr begins with childStr, compared exactly. motherStr must be at least as long
  /// as childStr or the index goes out of range; WordTreeLst meets this by passing words one letter
  /// longer.
  /// </summary>
  private bool StrContain_Head(string motherStr, string childStr) {
    string tStr = string.Empty;
    for (int i = 0; i < childStr.Length; i++) {
      tStr += motherStr [i];
    }
    if (tStr == childStr) {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Pairs each lower-cased word with its reversal when that reversal is also in the list (ignoring
  /// case), e.g. "stop,pots". Both directions of a pair are listed, and a palindrome pairs with
  /// itself.
  /// </summary>
  private List<string> SymmetryLst(List<string> words) {
    List<string> outLst = new List<string> ();
    for (int k = 0; k < words.Count; k++) {
      string word = words [k].ToLower ();
      string invWord = string.Empty;
      for (int i = (word.Length - 1); i >= 0; i--) {
        invWord += word [i];
      }
      if (StrInLst (words, invWord)) {
        string tempStr = word + "," + invWord;
        outLst.Add (tempStr);
      }
    }
    return outLst;
  }

  /// <summary>
  /// Case-insensitive linear search; an empty list gives false.
  /// </summary>
  private bool StrInLst(List<string> words, string str) {
    bool isIn = false;
    string lowerStr = str.ToLower ();
    for (int i = 0; i < words.Count; i++) {
      string lowerWord = words [i].ToLower ();
      // string.Compare with two strings uses the current culture, not an ordinal comparison.
      if (string.Compare (lowerWord, lowerStr) == 0) {
        isIn = true;
        break;
      }
    }
    return isIn;
  }

  /// <summary>
  /// Builds four-word chains, taking one word from each list in order. Every neighbouring pair must
  /// share first and last letters, and the earlier word's sorted letters must appear as a run
  /// inside the later word's. Each matching combination is output as "s0,s1,s2,s3"; the nested
  /// loops cost the product of the four list sizes.
  /// </summary>
  private List<string> FilterAZ(List<string> lst0, List<string> lst1, List<string> lst2, List<string> lst3) {
    List<string> oriLst = new List<string> ();

    for (int i = 0; i < lst0.Count; i++) {
      string s0 = lst0 [i];
      for (int j = 0; j < lst1.Count; j++) {
        string s1 = lst1 [j];
        if (StrCompareAZ (s0, s1)) {
          if (ContainStr(s0, s1)) {
            for (int k = 0; k < lst2.Count; k++) {
              string s2 = lst2 [k];
              if (StrCompareAZ (s1, s2)) {
                if (ContainStr (s1, s2)) {
                  for (int l = 0; l < lst3.Count; l++) {
                    string s3 = lst3 [l];
                    if (StrCompareAZ (s2, s3)) {
                      if (ContainStr (s2, s3)) {
                        string tempStr = s0 + "," + s1 + "," + s2 + "," + s3;
                        oriLst.Add (tempStr);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    return oriLst;
  }

  /// <summary>
  /// Three-list form of the chain search, with output as "s0,s1,s2".
  /// </summary>
  private List<string> FilterAZ(List<string> lst0, List<string> lst1, List<string> lst2) {
    List<string> oriLst = new List<string> ();

    for (int i = 0; i < lst0.Count; i++) {
      string s0 = lst0 [i];
      for (int j = 0; j < lst1.Count; j++) {
        string s1 = lst1 [j];
        if (StrCompareAZ (s0, s1)) {
          if (ContainStr(s0, s1)) {
            for (int k = 0; k < lst2.Count; k++) {
              string s2 = lst2 [k];
              if (StrCompareAZ (s1, s2)) {
                if (ContainStr (s1, s2)) {
                  string tempStr = s0 + "," + s1 + "," + s2;
                  oriLst.Add (tempStr);
                }
              }
            }
          }
        }
      }
    }
    return oriLst;
  }

  /// <summary>
  /// Groups one list around key words: the head is removed and becomes the key, and every later
  /// word that passes StrCompareAZ and ContainStr against it is appended and removed. The key is
  /// output only if it gathered a partner, and the caller's list ends empty.
  /// </summary>
  private List<string> FilterAZ(List<string> words) {
    List<string> outLst = new List<string> ();

    while (words.Count > 0) {
      int index = 0;
      string keyStr = words [0];
      string combinedStr = keyStr;
      words.RemoveAt (0);

      while (index < words.Count) {
        string tempStr = words [index];
        // Words are tested only against the key, not against each other. index advances only when
        // nothing is removed, because RemoveAt shifts the next word into the current slot.
        if (StrCompareAZ (keyStr, tempStr)) {
          if (ContainStr(keyStr, tempStr)) {
            combinedStr += "," + tempStr;
            words.RemoveAt (index);
          } else {
            index++;
          }
        } else {
          index++;
        }
      }

      if (combinedStr.Contains (",")) {
        outLst.Add (combinedStr);
      }
    }
    return outLst;
  }

  /// <summary>
  /// Extends each lst0 entry with every lst1 word that fits its key; when the entry is already
  /// comma-joined, its first field is the key.
  /// </summary>
  private List<string> FilterAZ(List<string> lst0, List<string> lst1) {
    List<string> oriLst = new List<string> ();

    while (lst0.Count > 0) {
      string s0 = lst0 [0];
      string combinedStr = s0;

      if (s0.Contains (",")) {
        string[] ts0 = s0.Split (new char[] {
          ','
        });
        s0 = ts0 [0];
      }
      lst0.RemoveAt (0);

      // lst1 words are not removed, so one word can join several groups, while lst0 is emptied.
      for (int j = 0; j < lst1.Count; j++) {
        string s1 = lst1 [j];
        if (StrCompareAZ (s0, s1)) {
          if (ContainStr(s0, s1)) {
            combinedStr += "," + s1;            
          }
        }
      }

      // An entry that already had commas is output even when nothing new was added.
      if (combinedStr.Contains (",")) {
        oriLst.Add (combinedStr);
      }
    }

    return oriLst;
  }

  /// <summary>
  /// True when both strings share first and last characters, ignoring case, e.g. "cat" and "cart".
  /// An empty string throws because index 0 does not exist.
  /// </summary>
  private bool StrCompareAZ(string s0, string s1) {
    int s0Length = s0.Length;
    int s1Length = s1.Length;

    if (s0 [0].ToString().ToLower() == s1 [0].ToString().ToLower()) {
      if (s0 [s0Length - 1].ToString().ToLower() == s1 [s1Length - 1].ToString().ToLower()) {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Keeps words whose length lies between firstLimit and secondLimit, both ends inclusive.
  /// </summary>
  private List<string> ListOfWords(string[] words, int firstLimit, int secondLimit) {
    List<string> tempLst = new List<string> ();
    for (int n = 0; n < words.Length; n++) {
      if (words [n].Length >= firstLimit && words[n].Length <= secondLimit) {
        tempLst.Add (words [n]);
      }
    }
    return tempLst;
  }

  /// <summary>
  /// Keeps words of exactly the given length; a length of zero or less returns every word, empty
  /// lines included.
  /// </summary>
  private List<string> ListOfWords(string[] words, int length = 0) {
    List<string> tempLst = new List<string> ();
    for (int n = 0; n < words.Length; n++) {
      if (length > 0) {
        if (words [n].Length == length) {
          tempLst.Add (words [n]);
        }
      } else {
        tempLst.Add (words [n]);
      }
    }
    return tempLst;
  }

  /// <summary>
  /// Writes each entry lower-cased, one per line, with no line break after the last entry. The file
  /// is opened in append mode and created if absent.
  /// </summary>
  private void WriteToFile(List<string> lst, string path) {
    StreamWriter sw = new StreamWriter (path, true); 
    for (int i = 0; i < lst.Count; i++) {
      if (i < lst.Count - 1) {
        sw.WriteLine (lst [i].ToLower ());
      } else {
        sw.Write (lst [i].ToLower ());
      }
    }
    sw.Close ();
  }

  /// <summary>
  /// Attaches lst entries to mother entries. Each mother is keyed by its first field and removed
  /// from motherLst. Every lst entry whose first field, ignoring case, is an anagram of the key's
  /// opening letters (but not the same word) is appended whole and removed from lst. Each mother is
  /// output even with no children, so motherLst ends empty and lst keeps only unclaimed entries.
  /// </summary>
  private List<string> FilteredStr(List<string> lst, List<string> motherLst) {
    List<string> outLst = new List<string> ();
    
    while (motherLst.Count > 0) {
      string tempStr = string.Empty;
      string motherStr = string.Empty;

      tempStr = motherLst [0];
      if (motherLst [0].Contains (",")) {
        motherStr = motherLst [0].Split (new char[] {
          ','
        }) [0];
      } else {
        motherStr = motherLst [0];
      }
      motherLst.RemoveAt (0);

      int index = 0;
      while (index < lst.Count) {
        string tempChildStr = lst [index];
        if (tempChildStr.Contains (",")) {
          tempChildStr = tempChildStr.Split (new char[] { ',' }) [0];
        }
        // A child longer than the mother's key makes ContainEachOther read past the end of the
        // key.
        if (ContainEachOther (tempChildStr, motherStr) && motherStr.ToLower () != tempChildStr.ToLower ()) {
          tempStr += "," + lst [index];
          lst.RemoveAt (index);
        } else {
          index += 1;
        }
      }

      outLst.Add (tempStr);
    }

    return outLst;
  }

  /// <summary>
  /// Anagram grouping: the head word is removed and joined by every later word with the same
  /// letters in any order, ignoring case, e.g. "listen,silent,tinsel". A repeat of the head that
  /// differs only in case is not joined and later starts its own group.
  /// </summary>
  private List<string> FilteredStr(List<string> lst, int length = 1) {
    List<string> outLst = new List<string> ();
    int lstCount = lst.Count;

    int strCount = 0;
    while(lst.Count > 0) {
      string combinedStr = string.Empty;
      string tempStr = string.Empty;
      combinedStr = lst [0];
      tempStr = lst [0];
      lst.RemoveAt (0);

      int index = 0;
      while (index < lst.Count) {
        if (SameLettersInStr (tempStr, lst [index]) && tempStr.ToLower() != lst[index].ToLower()) {
          combinedStr += "," + lst [index];
          lst.RemoveAt (index);
        } else {
          index += 1;
        }
      }

      // Keeps a group only when its text is longer than length; passing the word length drops
      // words that found no anagram.
      if (combinedStr.Length > length) {
        outLst.Add (combinedStr);
      }

      // Each pass removes at least the head, so the list empties within lstCount passes.
      strCount++;
      if (strCount > lstCount) {
        break;
      }
    }
    return outLst;
  }

  /// <summary>
  /// Same grouping as FilteredStr, except entries may already be comma-joined: letters are compared
  /// on each entry's first field, and matching entries are appended whole.
  /// </summary>
  private List<string> FilteredStrStar(List<string> lst, int length = 1) {
    List<string> outLst = new List<string> ();
    int lstCount = lst.Count;

    int strCount = 0;
    while(lst.Count > 0) {
      string combinedStr = string.Empty;
      string tempStr = string.Empty;
      combinedStr = lst [0];
      if (lst [0].Contains (",")) {
        tempStr = lst [0].Split (new char[] {
          ','
        }) [0];
      } else {
        tempStr = lst [0];
      }
      lst.RemoveAt (0);

      int index = 0;
      while (index < lst.Count) {
        string tempDictStr = string.Empty;
        if (lst [index].Contains (",")) {
          tempDictStr = lst [index].Split (new char[] { ',' }) [0]; 
        } else {
          tempDictStr = lst [index];
        }

        if (SameLettersInStr (tempStr, tempDictStr) && tempStr.ToLower() != tempDictStr.ToLower()) {
          combinedStr += "," + lst [index];
          lst.RemoveAt (index);
        } else {
          index += 1;
        }
      }

      if (combinedStr.Length > length) {
        outLst.Add (combinedStr);
      }

      strCount++;
      if (strCount > lstCount) {
        break;
      }
    }
    return outLst;
  }

  /// <summary>
  /// Returns the characters of s sorted by char code, so "tent" gives "entt"; upper case sorts
  /// before lower case.
  /// </summary>
  private string ArrangedStr(string s) {
    List<char> charLst = new List<char> ();
    for (int j = 0; j < s.Length; j++) {
      charLst.Add (s [j]);
    }

    ReArrangeLst (charLst);

    string outStr = string.Empty;
    for (int j = 0; j < charLst.Count; j++) {
      outStr += charLst [j];
    }

    return outStr;
  }

  /// <summary>
  /// True when src's sorted letters appear as one unbroken run inside des's sorted letters. "ten"
  /// fits "tent" ("ent" in "entt"), but "ac" does not fit "abc" because the b splits the run. Case
  /// matters here.
  /// </summary>
  private bool ContainStr(string src, string des) {
    if (ArrangedStr (des).Contains (ArrangedStr (src))) {
      return true;
    }

    return false;
  }

  /// <summary>
  /// Appends to each lst0 entry every lst1 word that ContainStr accepts for the entry's key,
  /// removing those words from lst1 so each is used once. lst0 is changed in place and returned.
  /// </summary>
  private List<string> FilteredStr2(List<string> lst0, List<string> lst1, int min_length) {
    for (int i = 0; i < lst0.Count; i++) {
      string lst0Str = string.Empty;
      // Entries longer than min_length are treated as comma-joined and keyed by their first field;
      // shorter ones are used whole.
      if (lst0[i].Length > min_length) {
        string[] lst0Strs = lst0 [i].Split (new char[] {
          ','
        });
        lst0Str = lst0Strs [0];
      } else {
        lst0Str = lst0 [i];
      }

      int index = 0;
      while (index < lst1.Count) {
        string lst1Str = lst1 [index];

        if (ContainStr(lst0Str, lst1Str)) {
          lst0 [i] += "," + lst1Str;
          lst1.RemoveAt (index);
        } else {
          index += 1;
        }
      }
    }
    return lst0;
  }

  /// <summary>
  /// Compares fStr with the first fStr.Length characters of sStr, ignoring case. Both are sorted
  /// and equal in length, so the containment test passes only when they are anagrams, e.g. "ate"
  /// and "teas" (both give "AET", the second from "TEA"). An sStr shorter than fStr throws.
  /// </summary>
  private bool ContainEachOther(string fStr, string sStr) {
    bool isContain = false;

    List<char> wordSrcs = new List<char> ();
    List<char> wordDess = new List<char> ();
    string tempFStr = fStr.ToUpper ();
    string tempSStr = sStr.ToUpper ();
    for (int k = 0; k < tempFStr.Length; k++) {      
      wordSrcs.Add (tempFStr [k]);
      wordDess.Add (tempSStr [k]);
    }
    ReArrangeLst (wordSrcs);
    ReArrangeLst (wordDess);

    string rArrangedStr = string.Empty;
    string rArrangedStr2 = string.Empty;
    for (int k = 0; k < wordSrcs.Count; k++) {      
      rArrangedStr += wordSrcs [k];
    }
    for (int k = 0; k < wordDess.Count; k++) {      
      rArrangedStr2 += wordDess [k];
    }
    if (rArrangedStr2.Contains (rArrangedStr)) {
      isContain = true;
    } else {
      isContain = false;
    }

    return isContain;
  }    

  /// <summary>
  /// Case-insensitive anagram test requiring equal lengths and identical sorted letters, e.g.
  /// "Listen" and "silent"; a word also matches itself.
  /// </summary>
  private bool SameLettersInStr(string fStr, string sStr) {
    bool isSame = false;
    if (fStr.Length == sStr.Length) {
      isSame = true;

      List<char> wordSrcs = new List<char> ();
      List<char> wordDess = new List<char> ();
      string tempFStr = fStr.ToUpper ();
      string tempSStr = sStr.ToUpper ();
      for (int k = 0; k < tempFStr.Length; k++) {      
        wordSrcs.Add (tempFStr [k]);
        wordDess.Add (tempSStr [k]);
      }
      ReArrangeLst (wordSrcs);
      ReArrangeLst (wordDess);

      for (int k = 0; k < wordSrcs.Count; k++) {
        if (wordSrcs [k] != wordDess [k]) {
          isSame = false;
          break;
        }
      }
    } else {
      isSame = false;
    }
    return isSame;
  }

  /// <summary>
  /// Selection sort in place by char value: each step swaps the smallest remaining character into
  /// position i.
  /// </summary>
  private void ReArrangeLst(List<char> lst) {
    int lstCount = lst.Count;
    for (int i = 0; i < lstCount - 1; i++) {
      int startIndex = i;
      for (int j = (i + 1); j < lstCount; j++) {
        if (lst [startIndex] > lst [j]) {
          startIndex = j;
        }
      }
      if (startIndex != i) {
        char tempStr = lst [startIndex];
        lst [startIndex] = lst [i];
        lst [i] = tempStr;
      }
    }
  }

  /// <summary>
  /// Splits the asset text at newlines and strips carriage returns, so files with CRLF endings give
  /// clean words. A trailing newline leaves an empty last entry.
  /// </summary>
  private string[] ReadAllLines(TextAsset textFile) {
    string[] lines = textFile.text.Split (new char[] {
      '\n'
    });
    for (int k = 0; k < lines.Length; k++) {
      lines [k] = lines [k].Replace ("\n", string.Empty).Replace ("\r", string.Empty);
    }
    return lines;
  }
}
