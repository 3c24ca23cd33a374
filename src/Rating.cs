/*
 * Fetches plist-style text from serverUrl at start and saves its "CanRate" entry into PlayerPrefs.
 * The text is split on the opening key, string and integer tags. Keys and values are collected in
 * separate lists, then zipped by position into a dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class Rating : MonoBehaviour {

    public string serverUrl;

    private WWW www;

    private Dictionary<string, string> ratingDictionary = new Dictionary<string, string>();

    void Start()
    {
        // serverUrl is an inspector field read once here, so changing it later has no effect.
        StartCoroutine(startRatting(serverUrl));
    }

    IEnumerator startRatting(string url)
    {

        www = new WWW(url);
        yield return www;



        // Only a successful request writes CanRate; after an error the previously stored value
        // remains.
        if (string.IsNullOrEmpty(www.error))
        {
            ratingDictionary = manipulateXMLString(www.text);


            // If the response has no CanRate key, the indexer throws, ending the coroutine before
            // Dispose.
            PlayerPrefs.SetString("CanRate", ratingDictionary["CanRate"]);

        }
        www.Dispose();

    }
    /// <summary>
    /// Example: "&lt;key&gt;CanRate&lt;/key&gt;&lt;string&gt;YES&lt;/string&gt;&lt;/dict&gt;"
    /// splits into "", "CanRate&lt;/key&gt;" and "YES&lt;/string&gt;&lt;/dict&gt;"; the last piece
    /// contains "&lt;/dict&gt;", so it is cut at its first "&lt;/" to "YES", giving CanRate → YES.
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

            // A piece is checked for a string value even when it already yielded a key, since one
            // piece can hold a key's closing tag and nothing else.
            if (s.Contains("</string>"))
            {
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

        // Pairing is by position only, so the value count must keep pace with the key count; a
        // duplicate key makes Add throw.
        for (int i = 0; i < ValueList_Key.Count; i++)
        {
            myDictionary.Add(ValueList_Key[i], Valuelist_Data[i]);
        }

        return myDictionary;


    }
}
