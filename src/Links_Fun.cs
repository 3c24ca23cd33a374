/*
 * Fills three link strings from the account chosen in currentAccount, once at start and again
 * whenever account_links is called.
 */
using UnityEngine;

public class Links_Fun : MonoBehaviour
{
    /// <summary>
    /// Unity saves enum fields by their number, so reordering these members changes which account a
    /// saved object selects.
    /// </summary>
    public enum SelectAccount { DorriVex, ObleRa  ,RenreVik ,NorsaRex,TelvoLio, DravoDex, SyraVio }
    public  SelectAccount currentAccount;

     /// <summary>
     /// Hidden in the Inspector but public, so other scripts can read the links here after
     /// account_links has run.
     /// </summary>
     [HideInInspector] public string more;
     [HideInInspector] public string privacy;
     [HideInInspector] public string facebook;

    // Start is called before the first frame update
    void Start()
    {
        account_links();
    }

    public void account_links()
    {
        // The enum values are exclusive, so at most one branch assigns, and each branch sets all
        // three strings together.
        if (currentAccount == SelectAccount.DorriVex)
        {
            more = "https://play.google.com/store/apps/dev?id=0000000000000000001&hl=en";
            privacy = "http://publisher-one.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-one/";

        }
        if (currentAccount == SelectAccount.ObleRa)
        {
            more = "https://play.google.com/store/apps/dev?id=0000000000000000002";
            privacy = "http://publisher-two.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-two/";

        }
        if (currentAccount == SelectAccount.RenreVik)
        {
            more ="https://play.google.com/store/apps/dev?id=0000000000000000003";
            privacy = "http://publisher-three.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-three/";

        }
        if (currentAccount == SelectAccount.NorsaRex)
        {
            more = "https://play.google.com/store/apps/dev?id=0000000000000000004";
            privacy = "http://publisher-four.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-four/";
        }
        if (currentAccount == SelectAccount.TelvoLio)
        {
            more = "https://play.google.com/store/apps/dev?id=0000000000000000005";
            privacy = "http://publisher-five.example/privacy-policy.html";
            facebook = "https://www.facebook.com/publisher-five/";
        }
        // For these two values nothing is assigned, so the three strings keep whatever they held
        // before.
        if (currentAccount == SelectAccount.DravoDex)
        {

        }
        if (currentAccount == SelectAccount.SyraVio)
        {

        }
       
    }
}
