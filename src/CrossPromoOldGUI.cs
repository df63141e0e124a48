/*
 * Downloads an XML list of promoted games for the current platform and picks one at random that
 * does not link to this game. It then downloads that game's thumbnail and draws a clickable promo
 * panel with the legacy immediate-mode GUI. Start fetches and parses the list and hands the game
 * nodes to PickGame, which sets promoText, thumbURL, link and text and starts setThumb. OnGUI
 * draws nothing until setThumb has set loaded, and only while hide is false and no loading screen
 * is showing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Collections;

public class CrossPromoOldGUI : MonoBehaviour
{
	public static CrossPromoOldGUI instance;
	public bool hide;
	int id;

	string promoText;
	string thumbURL;
	string link;

	/// <summary>
	/// PickGame skips any feed entry whose Link contains this id, so the panel does not advertise
	/// the running game.
	/// </summary>
	string GAME_ID = "com.ZalneTor.MiniGolfRetroChristmas";

	public Texture2D background;
	public GUISkin gS;

	bool loaded;
	Texture2D image;
	string text;
	Utility util;

	// IOS
	private string crossPromoXMLUrlIOS = "http://www.zalnetor.com/pro/bog.xml";
	// HTML5
	private string crossPromoXMLUrlWeb = "http://www.zalnetor.com/pro/bog.xml";
	//ANDROID
	private string crossPromoXMLUrlAndroid = "http://www.zalnetor.com/pro/bog.xml";

	void Awake()
	{
		instance = this;
	}

	IEnumerator Start()
	{
		hide = false;


		WWW www;
		if (Application.platform == RuntimePlatform.Android) // ANDROID
		{
			www = new WWW (crossPromoXMLUrlAndroid);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)  
		{
			www = new WWW (crossPromoXMLUrlIOS);

		}
		else // otherwise web or amazon
		{
			www = new WWW (crossPromoXMLUrlWeb);
		}
		yield return www; // Wait for download to complete
		
		if (www.error == null) 
		{
			XmlDocument doc = new XmlDocument();
			// Clearing the resolver keeps the parser from fetching external DTDs or entities that
			// the downloaded XML refers to.
			doc.XmlResolver = null;
			doc.LoadXml(www.text);
			
			XmlNodeList nodes = doc.SelectNodes("games/game");
			PickGame(nodes);
		} 
		else 
		{
			Debug.Log("ERROR: " + www.error);
		}
		
		yield return null;
	}

	void ProcessGames(XmlNodeList nodes)
	{
		// The floor of a float in [1.0, 3.99] is 1, 2 or 3, and it is compared with each node's id
		// attribute; for example, 2.7 floors to 2 and matches id 2.
		double number = Math.Floor (UnityEngine.Random.Range (1.0f, 3.99f));
		foreach (XmlNode node in nodes)
		{
			if (number == Convert.ToInt16(node.Attributes.GetNamedItem("id").Value))
			{
				promoText = node.SelectSingleNode("promoText").InnerText;
				thumbURL = node.SelectSingleNode("thumbURL").InnerText;
				link = node.SelectSingleNode("Link").InnerText;
				text = promoText;
				StartCoroutine("setThumb");
			}
		}
	}

	public class PromoModel
	{
		public int id;
		public string promoText;
		public string thumb;
		public string link;
	}
	void PickGame(XmlNodeList nodes)
	{
		List<PromoModel> gameList = new List<PromoModel>();
		foreach (XmlNode node in nodes)
		{
			string nodeUrl = node.SelectSingleNode("Link").InnerText;
			if(!nodeUrl.Contains(GAME_ID))
			{
				PromoModel game = new PromoModel();
				game.id = Convert.ToInt16(node.Attributes.GetNamedItem("id").Value);
				game.link = node.SelectSingleNode("Link").InnerText;
				game.promoText = node.SelectSingleNode("promoText").InnerText;
				game.thumb = node.SelectSingleNode("thumbURL").InnerText;
				
				gameList.Add(game);
			}
		}
		if(gameList.Count > 0)
		{
			// Integer Random.Range excludes the upper bound, so with 3 candidates number is 0, 1
			// or 2; the loop finds the candidate at that index and stops.
			int number = UnityEngine.Random.Range(0, gameList.Count);
			foreach(PromoModel node in gameList)
			{
				Debug.Log(number + " == " + gameList.IndexOf(node));
				if (number == gameList.IndexOf(node))
				{
					promoText = node.promoText;
					thumbURL = node.thumb;
					link = node.link;
					text = promoText;
					StartCoroutine("setThumb");
					break;
				}
			}
		}
	}

	IEnumerator setThumb() {
		// Reads the thumbURL set just before StartCoroutine; the texture is kept even on error,
		// but loaded stays false, so OnGUI never shows it.
		WWW www = new WWW (thumbURL);
		yield return www;
		image = www.texture;
		loaded = www.error == null;
	}

	void OnGUI()
	{
		if(Loading_Manager.instance != null &&  Loading_Manager.instance.Loading_Screen.activeSelf)
			return;
		if (Utility.instance != null && !Utility.instance.loading && loaded && !hide)
		{
			
			GUI.skin = gS;
			GUI.skin.label.fontSize = (int)(0.0225f * Screen.width);
			
			// The panel is sized from the screen width only; on 1000x600 it is (20, 240, 250,
			// 300), the text row is (45, 260, 200, 50) and the thumbnail is (45, 310, 200, 200).
			Rect r = new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.25f,Screen.width * 0.3f);
			if (GUI.Button(r, string.Empty))
			{
				Application.OpenURL(link);
			}
			GUI.DrawTexture(r, background);
			r.x += 0.025f*Screen.width;
			r.y += Screen.width* 0.02f;
			r.height =  Screen.width * 0.05f;
			r.width = Screen.width * 0.2f;
			OutlinedText(r, text);
			r.y += Screen.width * 0.05f;
			r.height = r.width;
			
			GUI.DrawTexture(r, image);
		}

	}

	public void OutlinedText(Rect r, string text)
	{
		// Draws the outline in the skin's current label colour, then white text over it, and
		// restores the colour so later labels are unaffected.
		DrawOutline( r, text );
		Color textColor = GUI.skin.label.normal.textColor; 
		GUI.skin.label.normal.textColor = Color.white; 
		GUI.Label( r, text ); 
		GUI.skin.label.normal.textColor = textColor; 
	}
	
	public void DrawOutline(Rect r, string text)
	{
		// r is a struct copy, so moving it one pixel left, right, up and down leaves the caller's
		// rect unchanged.
		int offset = 1;
		r.x -= offset;
		GUI.Label(r,text);
		r.x += 2 * offset;
		GUI.Label(r,text);
		r.x -= offset;
		r.y -= offset;
		GUI.Label(r,text);
		r.y+= 2 * offset;
		GUI.Label(r,text);
	}
}
