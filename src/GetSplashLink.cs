/*
 * Downloads plist-style key/value text from mainServerUrl at start and copies chosen entries into
 * PlayerPrefs: the "CanshowCustomPopup" flag and seven Game/Image URL pairs. The parser splits the
 * text on opening tags and gathers keys and values into two lists in document order. It then pairs
 * them by position into a dictionary. CheckRating and the MoreGames icons read these stored
 * values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class GetSplashLink : MonoBehaviour {

    /// <summary>
    /// Static and not assigned in this class, so it must be set before this component's Start runs.
    /// </summary>
    public static string mainServerUrl;
    public static string sameAppCheck;


    private WWW www;

    private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();


    void Start()
    {
        StartCoroutine(GetUrl(mainServerUrl));
    }

    IEnumerator GetUrl(string url)
    {

        www = new WWW(url);
        yield return www;

        // On any request error nothing is written, so the values from an earlier run stay in
        // PlayerPrefs.
        if (string.IsNullOrEmpty(www.error))
        {
            ratingDictionary = manipulateXMLString(www.text);
            PlayerPrefs.SetString("CanshowCustomPopup", ratingDictionary["CanshowCustomPopup"]);
            // Stores Game1Url to Game7Url and Image1Url to Image7Url; if a key is absent, the
            // indexer throws KeyNotFoundException, ending the coroutine before Dispose.
            for (int i = 1; i <=7; i++)
            {
                PlayerPrefs.SetString("Game" + i + "Url", ratingDictionary["Game" + i + "Url"]);
                PlayerPrefs.SetString("Image" + i + "Url", ratingDictionary["Image" + i + "Url"]);
            }

        }
        www.Dispose();

    }

    /// <summary>
    /// Example: "&lt;key&gt;A&lt;/key&gt;&lt;string&gt;x&lt;/string&gt;" splits into "",
    /// "A&lt;/key&gt;" and "x&lt;/string&gt;"; the key piece yields "A", the value piece yields
    /// "x", and the result maps A to x.
    /// </summary>
    private Dictionary<string, string> manipulateXMLString(string xmlFile)
    {

        List<string> ValueList_Key = new List<string>();
        List<string> Valuelist_Data = new List<string>();
        Dictionary<string, string> myDictionary = new Dictionary<string, string>();
        string Set_key = string.Empty;
        string value_set_data = string.Empty;

        string[] result = xmlFile.Split(new string[] { "<key>", "<string>", "<integer>" },
                                            StringSplitOptions.None);
        foreach (string s in result)
        {

            if (s.Contains("</key>"))
            {
                Set_key = s.Replace("</key>", string.Empty);
                Set_key = Set_key.Trim();
                ValueList_Key.Add(Set_key);
            }

            if (s.Contains("</string>"))
            {
                // A value piece that also holds "</dict>" is cut at its first "</" and trimmed; if
                // "</" sits at index 0 the value is empty and nothing is added.
                if (s.Contains("</dict>"))
                {
                    int index = s.IndexOf("</");
                    string StringValue = s;

                    if (index > 0)
                    {
                        StringValue = StringValue.Substring(0, index);
                        StringValue = StringValue.Trim();
                        Valuelist_Data.Add(StringValue);
                    }
                }
                else
                {
                    value_set_data = s.Replace("</string>", string.Empty);
                    value_set_data = value_set_data.Trim();
                    Valuelist_Data.Add(value_set_data);
                }
            }

            else if (s.Contains("</integer>"))
            {
                if (s.Contains("</dict>"))
                {
                    int index = s.IndexOf("</");
                    string TextValue = s;

                    if (index > 0)
                    {
                        TextValue = TextValue.Substring(0, index);
                        TextValue = TextValue.Trim();
                        Valuelist_Data.Add(TextValue);
                    }
                }
                else
                {
                    value_set_data = s.Replace("</integer>", string.Empty);
                    value_set_data = value_set_data.Trim();
                    Valuelist_Data.Add(value_set_data);
                }

            }


        }

        // The i-th key gets the i-th value, so keys and values must appear in matching order; a
        // repeated key makes Dictionary.Add throw.
        for (int i = 0; i < ValueList_Key.Count; i++)
        {
            myDictionary.Add(ValueList_Key[i], Valuelist_Data[i]);
        }

        return myDictionary;


    }

    void Update()
    {

    }

}
