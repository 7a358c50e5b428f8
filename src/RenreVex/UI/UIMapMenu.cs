using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI
{
//Base class of any UI - It contains all common neccessary methods for UI classes
[System.Serializable]
public class UIBasic
{
    //Main Object
    public GameObject       panel;
    //Animator
    public Animator         panelAnimator;

    //Set In animation
    public virtual void SetPanelIn()
    {
        // Triggers need matching parameters named In and Out in the panel's animator.
        panelAnimator.SetTrigger("In");
    }

    //Set Out animation
    public virtual void SetPanelOut()
    {
        panelAnimator.SetTrigger("Out");
    }
    
    //Enable main gameObject
    public virtual void Enable()
    {
        panel.SetActive(true);
    }

    //Disable main gameObject
    public virtual void Disable()
    {
        panel.SetActive(false);
    }
}
}

namespace RenreVex.UI.MapMenu
{
#region UI Mechanics(Not visible UI)
//Controls and safety to scroll 
[System.Serializable]
public class UIScroll
{
    //Main object of scroll holder
    public GameObject                   panel;
    //Graphic raycaster of scroll holder
    public UnityEngine.UI.GraphicRaycaster raycaster;

    //Enable raycast to scroll interactable used to put invisible objects on UI
    public void Enable()
    {
        raycaster.enabled = true;
    }

    //Disable raycast to scroll interactable used to put invisible objects on UI
    public void Disable()
    {
        raycaster.enabled = false;
    }
}

//Controls and safety to top horizontal
[System.Serializable]
public class UITop
{
    //Main object of top holder
    public GameObject                   panel;
    //Graphic raycaster of top holder
    public UnityEngine.UI.GraphicRaycaster raycaster;
    
    //Play services button
    public GameObject                   playServicesButton;

    //Enable raycast to top interactable
    public void Enable()
    {
        raycaster.enabled = true;
    }

    //Disable raycast to top interactable
    public void Disable()
    {
        raycaster.enabled = false;
    }
}
#endregion

#region UI Menus

//Easy to edit structure for store gameObject 
[System.Serializable]
public class UIStore : UIBasic
{
    //Hold graphic raycaster from store
    public UnityEngine.UI.GraphicRaycaster  raycaster;
    public Button                       closeButton;
    public GameObject                   premiumButton;
    public GameObject                   subscriptionButton;
    public GameObject                   premiumBought;
    public GameObject                   subscriptionBought;
    //Black fade in/out
    public UnityEngine.Animator         blackImage;

    /// <summary>
    /// Enabling the close button with the panel keeps it from being pressed while the panel is
    /// hidden.
    /// </summary>
    public override void Enable()
    {
        panel.SetActive(true);
        closeButton.enabled = true;
    }

    public override void Disable()
    {
        panel.SetActive(false);
        closeButton.enabled = false;
    }

    /// <summary>
    /// Close is disabled as the out animation starts so it cannot be triggered twice.
    /// </summary>
    public override void SetPanelOut()
    {
        panelAnimator.SetTrigger("Out");
        closeButton.enabled = false;
    }
}

//Easy to edit structure for loading-store gameObject 
[System.Serializable]
public class UILoadingStore : UIBasic
{
    public Button                       closeButton;
    public GameObject                   loading;
    public GameObject                   success;
    public GameObject                   error;
}

//Easy to edit structure for achievements gameObject 
[System.Serializable]
public class UIAchievements : UIBasic
{
    public Button                       closeButton;
}

//Easy to edit structure for daily login gameObject  
[System.Serializable]
public class UIDailyLogin : UIBasic
{
    //Claim button
    public Button                       claimButton;
}

//Easy to edit structure for mask store gameObject 
[System.Serializable]
public class UIMaskStore : UIBasic
{    
    public Button                       closeButton;
}

//Easy to edit structure for restore lives gameObject 
[System.Serializable]
public class UIRestoreLives : UIBasic
{
    public Button                       closeButton;
}

//Easy to edit structure for ads only
[System.Serializable]
public class UIAdvertisement : UIBasic
{
    public Button                       closeButton;
    public GameObject                   watchAds;
    public GameObject                   loading;
    public GameObject                   loadingFailed;
    public GameObject                   complete;
    public GameObject                   skipped;
    public GameObject                   limitedReached;
}

//Easy to edit structure for random ads
[System.Serializable]
public class UIRandomAdvertisement : UIBasic
{
    public Button                       closeButton;
    public GameObject                   loading;
    public GameObject                   loadingFailed;
    public GameObject                   complete;
}

#endregion

#region UI Objects

#region UI Animator Controller Only
[System.Serializable]
public class UIBlackBackground
{
    //Main animation holder
    public UnityEngine.Animator animator;
    //Partial fade animation from transparent to black
    public void PartialFadeIn()
    {
        // Needs animator parameters named PartialFadeIn and PartialFadeOut.
        animator.SetTrigger("PartialFadeIn");
    }

    //Partial fade animation from black to transparent
    public void PartialFadeOut()
    {
        animator.SetTrigger("PartialFadeOut");
    }
}
#endregion
#region UI Mais Objects

//Easy to edit structure for getting a request ComingSoon panel
[System.Serializable]
public class UIComingSoon : UIBasic
{
    public Button                           closeButton;
}

//Easy to edit structure for getting a request cloud panel 
[System.Serializable]
public class UICloudSave : UIBasic
{
    public UnityEngine.UI.GraphicRaycaster raycaster;
    //disable all panel to show one in specific order in order to check cloud save while loading 
    public GameObject                   trying;
    //authenticate panel
    public GameObject                   authenticate;
    //successful panel
    public GameObject                   successful;
    //error panel
    public GameObject                   error;
    //close button
    public Button                       close;
}

//Easy to edit structure for getting a request play services panel 
[System.Serializable]
public class UIPlayServices : UIBasic
{
    public UnityEngine.UI.GraphicRaycaster raycaster;
}
#endregion
#endregion
}
