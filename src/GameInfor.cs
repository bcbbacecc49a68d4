/*
 * Holds one listed game's name, image URL and link. SetImage is a coroutine that downloads the
 * image and builds a sprite with a centred pivot that covers the whole texture. OnClick opens the
 * link.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameInfor:MonoBehaviour{
    public Image ImageView;

    public string NameGame;

    public string ImageLink;

    public string LinkGame;

    private void Awake()
    {
        ImageView = GetComponent<Image>();
    }

    public IEnumerator SetImage()
    {
        print(ImageLink);
        WWW www = new WWW(ImageLink);
        yield return www;
        ImageView.sprite=Sprite.Create(www.texture,new Rect(0,0,www.texture.width,www.texture.height),new Vector2(0.5f,0.5f));
    }

    public void OnClick()
    {
        print("Clicked " + NameGame);

        Application.OpenURL(LinkGame);
    }
}
