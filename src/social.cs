/*
 * Opens share pages in the browser through Application.OpenURL for Twitter, Facebook and Google
 * Plus. Each share carries a store link, and the App Store link is used on iPhone while the Google
 * Play link is used everywhere else. The Twitter and Facebook shares escape every value they add
 * to the query string.
 */
using UnityEngine;

public class social : MonoBehaviour
{

    private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";

    private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

    public void postToTwitter()
    {
        string storeLink;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            storeLink = "https://itunes.apple.com/ua/app/idAPP_STORE_ID?mt=8";
        }
        else
        {
            storeLink = "https://play.google.com/store/apps/details?id=com.sytenia.shadowViking";
        }
        string textToDisplay = "I'm playing Shadow Viking Game! " + storeLink;
        // The tweet text carries the store link. The language parameter comes from the saved
        // "language" string.
        Application.OpenURL(TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplay) + "&amp;lang=" + WWW.EscapeURL(PlayerPrefs.GetString("language")));
    }

    public void postToFacebook()
    {
        // change if necessary
        string link = "https://play.google.com/store/apps/details?id=com.sytenia.shadowViking";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            link = "https://itunes.apple.com/ua/app/idAPP_STORE_ID?mt=8";
        }
        string name = string.Empty;
        string caption = string.Empty;
        string description = "I'm playing Shadow Viking Game and I like it!";
        string picture = "http://studio.example/posters/7level_finish_image.png";
        string redirect_uri = "http://www.facebook.com/";

        // Empty name and caption values are still sent, as empty query parameters.
        ShareToFacebook(link, name, caption, description, picture, redirect_uri);
    }

    private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
    {
        // Each value is URL-escaped before it is joined, so spaces and symbols in the description
        // or links cannot break the query string.
        Application.OpenURL(FACEBOOK_URL +
                            "?app_id=" + FACEBOOK_APP_ID +
                            "&link=" + WWW.EscapeURL(linkParameter) +
                            "&name=" + WWW.EscapeURL(nameParameter) +
                            "&caption=" + WWW.EscapeURL(captionParameter) +
                            "&description=" + WWW.EscapeURL(descriptionParameter) +
                            "&picture=" + WWW.EscapeURL(pictureParameter) +
                            "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }

    public void shareGplus()
    {
        string storeLink;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            storeLink = "https://itunes.apple.com/ua/app/idAPP_STORE_ID?mt=8','_blank','width=500,height=300')";
        }
        else
        {
            storeLink = "https://play.google.com/store/apps/details?id=com.sytenia.shadowViking','_blank','width=500,height=300')";
        }
        // The store link is added here without escaping.
        Application.OpenURL("https://plus.google.com/share?url=" + storeLink);
    }
}
