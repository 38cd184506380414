/*
 * Groups UI images by TypeName so that one call can activate the image whose ImageName matches and
 * deactivate the rest, like a tab bar. Each instance registers in Awake, adds an Image and a
 * Button if they are missing, and forwards clicks to ClickEvent. SetImage swaps sprites when
 * isImageChange is set and plays the UITween Show or Hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ChangeImage : MonoBehaviour
{
    public string TypeName;

    /// <summary>
    /// Static registry shared by all instances; each image leaves its group when destroyed.
    /// </summary>
    private static Dictionary<string, List<ChangeImage>> allChangeImage = new Dictionary<string, List<ChangeImage>>();
    /// <summary>
    /// Creates the group list on first use of a type name; calling this again for the same instance
    /// adds it a second time.
    /// </summary>
    public static void AddChangeImage(string typename,ChangeImage changeImage)
    {
        if (!allChangeImage.ContainsKey(typename))
        {
            allChangeImage.Add(typename, new List<ChangeImage>());
        }
        allChangeImage[typename].Add(changeImage);
    }
    public static void ChangeImageState(string typename,string showName)
    {
        if (!allChangeImage.ContainsKey(typename))
        {
            // For an unknown group, an error is logged and nothing changes.
            Debug.LogError("不存在该类型--->"+typename);
            return;
        }
        List<ChangeImage> list = allChangeImage[typename];
        for (int i=0;i< list.Count;i++)
        {
            // Names must match exactly, and several images sharing the same name all activate.
            if(showName== list[i].ImageName)
            {
                list[i].SetImage(true);
            }
            else
            {
                list[i].SetImage(false);
            }
        }
    }
    public Image _image;
    public string ImageName;
    public Sprite ActivateImage;
    public Sprite NoActivateImage;
    Button button;
    public bool isActivate = false;
    /// <summary>
    /// 是否进行图片的改变
    /// </summary>
    public bool isImageChange = false;

    UITween UiAnimation;
    public UnityEngine.Events.UnityEvent ClickEvent;
   
    private void Awake()
    {
        // Only images with a TypeName join a group in Awake; others can join later through
        // AddToGroupChangeImage.
        if (TypeName != string.Empty)
        {
            AddToGroupChangeImage();
        }
        
        _image = GetComponent<Image>();
        if (!_image)
        {
            _image = gameObject.AddComponent<Image>();
        }

        button= GetComponent<Button>();
        if (!button)
        {
            button = gameObject.AddComponent<Button>();
        }
        // The lambda reads ClickEvent at click time, so listeners added to it later still fire.
        button.onClick.AddListener(() => ClickEvent.Invoke());
        if (!UiAnimation)
            UiAnimation = GetComponent<UITween>();
    }
    // Start is called before the first frame update
    void Start()
    {
    }
    public void AddToGroupChangeImage()
    {
        AddChangeImage(TypeName, this);
    }
    /// <summary>
    /// Leaving the group keeps ChangeImageState from touching destroyed images.
    /// </summary>
    private void OnDestroy()
    {
        if (allChangeImage.ContainsKey(TypeName))
        {
            allChangeImage[TypeName].Remove(this);
        }
    }
    public void SetImage(bool bol)
    {
        // Requests that match the current state return early, so the tween is not replayed.
        if (bol == isActivate)
        {
            return;
        }
        if (bol == false)
        {
            isActivate = false;
            if (_image)
            {
                if (isImageChange)
                    _image.sprite = NoActivateImage;

            }
            if (UiAnimation)
            {
                UiAnimation.Hide();
            }
        }
        else {

            isActivate = true;
            if (_image)
            {
                if (isImageChange)
                    _image.sprite = ActivateImage;
            }
            if (UiAnimation)
            {
                UiAnimation.Show();
            }
        }
       
        isActivate = bol;
        
    }

}
