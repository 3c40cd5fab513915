using System;
using UnityEngine;

[Serializable]
public class MainMenuControl : MonoBehaviour
{
    public GameObject mainCam;
    public UISpriteAnimation Sprite;
    public Vector3 cameraDif;
    public GameObject logo;
    public GameObject startText;
    public GameObject backHelper;
    public GameObject[] menus;

    bool enableCamAnim;
    Vector3 cameraPosition;

    [System.NonSerialized]
    public static Vector3 cameraMenuPosition;
    [System.NonSerialized]
    public static bool menuOpened;
    [System.NonSerialized]
    public static bool forceToOpenItems;
    [System.NonSerialized]
    public static bool forceToOpenFreeCoins;
    [System.NonSerialized]
    public static bool showExitDialog;

    public GUISkin exitDialogSkin;
    bool disableExitDialog;

    public virtual void OnEnable() {
        if (Settings.AdEnabled && !forceToOpenItems && !forceToOpenFreeCoins) {
        }
    }

    public virtual void Update() {
        //Main menu open
        if (menuOpened) {
            if (Input.GetKeyDown(KeyCode.Escape))
                Pressed("Back");
        } else {
            //Show exit dialog on Android "Back" key press
#if !UNITY_EDITOR
            if (Input.GetKeyDown(KeyCode.Escape))
                showExitDialog = true;
#endif
        }
    }
    public virtual void OnGUI() {
        if (showExitDialog) {
            GUISkin oldSkin = GUI.skin;
            GUI.skin = exitDialogSkin;

            float dialogWidth = Screen.width * 0.4f;
            float dialogHeight = Screen.height * 0.3f;
            float dialogX = (Screen.width - dialogWidth) / 2f;
            float dialogY = (Screen.height - dialogHeight) / 2f;

            Rect dialogRect = new Rect(dialogX, dialogY, dialogWidth, dialogHeight);
            GUI.Box(dialogRect, "Do you want to exit?");
            GUI.Box(dialogRect, "Do you want to exit?");
            GUI.Box(dialogRect, "Do you want to exit?");

            if (GUI.Button(new Rect(dialogX + dialogWidth * 0.1f, dialogY + dialogHeight * 0.75f, dialogWidth * 0.35f, dialogHeight * 0.2f), "No"))
                disableExitDialog = true;

            if (GUI.Button(new Rect(dialogX + dialogWidth * 0.55f, dialogY + dialogHeight * 0.75f, dialogWidth * 0.35f, dialogHeight * 0.2f), "Yes")) {
                Application.Quit();
            }

            GUI.skin = oldSkin;
        }
    }
    public virtual void LateUpdate() {
        if (disableExitDialog) {
            showExitDialog = false;
            disableExitDialog = false;
        }

        //Get Menu camera position, for opnening from another screens
        if (cameraMenuPosition == Vector3.zero) {
            cameraMenuPosition = gameControl.cameraPosition + cameraDif;
            logo.transform.position = new Vector3(gameControl.cameraPosition.x, 2.5f, -3);
        }

        if (forceToOpenItems) {
            logo.transform.localPosition = new Vector3(gameControl.cameraPosition.x + cameraDif.x / 2, 2.5f, -3);
            backHelper.transform.localPosition = new Vector3(0, 0, 0);
            Sprite.namePrefix = "menu_arrow_left";
            startText.active = false;
            menuOpened = true;
            menus[0].SetActiveRecursively(true);
            Vector3 itemsCamPos = mainCam.transform.position;
            itemsCamPos.x = -20;
            mainCam.transform.position = itemsCamPos;
            forceToOpenItems = false;
        } else if (forceToOpenFreeCoins) {
            logo.transform.localPosition = new Vector3(gameControl.cameraPosition.x + cameraDif.x / 2, 2.5f, -3);
            backHelper.transform.localPosition = new Vector3(0, 0, 0);
            Sprite.namePrefix = "menu_arrow_left";
            startText.active = false;
            menuOpened = true;
            menus[3].SetActiveRecursively(true);
            Vector3 coinsCamPos = mainCam.transform.position;
            coinsCamPos.x = -160;
            mainCam.transform.position = coinsCamPos;
            forceToOpenFreeCoins = false;
        }
    }
    public virtual void Pressed(String type) {
        String soundType = "Button";

        if (type == "OpenMain") {
            if (Camera.main.transform.position == gameControl.cameraPosition) {
                TweenPosition.Begin(mainCam, 0.5f, cameraMenuPosition);
                TweenPosition.Begin(logo, 0.5f, new Vector3(gameControl.cameraPosition.x + cameraDif.x / 2, 2.5f, -3));
                TweenPosition.Begin(backHelper, 0.5f, new Vector3(0, 0, 0));
                Sprite.namePrefix = "menu_arrow_left";
                startText.active = false;
                menuOpened = true;
                if (Settings.AdEnabled) {
                }
            } else {
                TweenPosition.Begin(mainCam, 0.5f, gameControl.cameraPosition);
                TweenPosition.Begin(logo, 0.5f, new Vector3(gameControl.cameraPosition.x, 2.5f, -3));
                TweenPosition.Begin(backHelper, 0.5f, new Vector3(-1136, 0, 0));
                Sprite.namePrefix = "menu_arrow_right";
                startText.active = true;
                menuOpened = false;
                if (Settings.AdEnabled) {
                }
            }
            soundType = "MenuFade";
        } else if (type == "Back") {
            TweenPosition.Begin(mainCam, 0.5f, gameControl.cameraPosition);
            TweenPosition.Begin(logo, 0.5f, new Vector3(gameControl.cameraPosition.x, 2.5f, -3));
            TweenPosition.Begin(backHelper, 0.5f, new Vector3(-1136, 0, 0));
            Sprite.namePrefix = "menu_arrow_right";
            startText.active = true;
            menuOpened = false;
            soundType = "MenuFade";
            if (Settings.AdEnabled) {
            }
        } else if (type == "Items") {
            menus[0].SetActiveRecursively(true);
            Vector3 itemsCamPos = mainCam.transform.position;
            itemsCamPos.x = -20;
            mainCam.transform.position = itemsCamPos;

        } else if (type == "Settings") {
            menus[1].SetActiveRecursively(true);
            Vector3 settingsCamPos = mainCam.transform.position;
            settingsCamPos.x = -100;
            mainCam.transform.position = settingsCamPos;


        } else if (type == "YourStat") {
            menus[2].SetActiveRecursively(true);
            Vector3 statCamPos = mainCam.transform.position;
            statCamPos.x = -140;
            mainCam.transform.position = statCamPos;

        } else if (type == "FreeCoins") {
            menus[3].SetActiveRecursively(true);
            Vector3 coinsCamPos = mainCam.transform.position;
            coinsCamPos.x = -160;
            mainCam.transform.position = coinsCamPos;


        } else if (type == "Achievements") {
            menus[4].SetActiveRecursively(true);
            Vector3 achievementsCamPos = mainCam.transform.position;
            achievementsCamPos.x = -180;
            mainCam.transform.position = achievementsCamPos;

        } else if (type == "GameCenter") {
            GPGHandler.ShowLeaderboards();
        }

        gameObject.SendMessageUpwards("PlaySound", soundType);
    }
    public virtual void Main()
    {
    }
}
