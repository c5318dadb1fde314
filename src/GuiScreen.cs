/*
 * Draws two view buttons, a help button and a quit button with IMGUI and handles their clicks by
 * testing the mouse position by hand; a view button sets object3D's rotation and camChoosed, which
 * picks the highlighted texture and label style. Help and quit each show a full-screen image and
 * set the main camera's culling mask to 0 until the next click, which restores layer 8 only. The
 * clicked flag, cleared on mouse release, lets a single press act only once.
 */
using UnityEngine;

public class GuiScreen : MonoBehaviour {
    public GameObject object3D; 
    public Texture2D moldura;
    public Texture2D cameraButtonOff;
    public Texture2D cameraButtonOn;
    public GUIStyle off;
    public GUIStyle on;
    public Texture2D helpButton;
    public Texture2D quitButton;
    public Texture2D helpScreen;
    public Texture2D quitScreen;

    
    bool clicked = false;
    int camChoosed;

    bool help = false;
    bool quit = false;


    void OnGUI() {
        
        // Input.mousePosition counts y from the bottom, so hit rects use Screen.height - top -
        // height: on an 800-pixel screen, the button drawn at y 40..86 is hit at y 714..760.
        Rect camera1 = new Rect(400, Screen.height - 40 - 46, 298, 46);
        Rect camera2 = new Rect(700, Screen.height - 40 - 46, 298, 46);

        GUI.DrawTexture(new Rect(400, 40, 298, 46), camChoosed == 0 ? cameraButtonOn : cameraButtonOff);
        GUI.Label (new Rect (413, 40, 298, 46),"VISÃO 1", camChoosed == 0 ? on : off);

        GUI.DrawTexture(new Rect(700, 40, 298, 46), camChoosed == 1 ? cameraButtonOn : cameraButtonOff);
        GUI.Label (new Rect (713, 40, 298, 46),"VISÃO 2", camChoosed == 1 ? on : off);

        if( Input.GetMouseButtonDown(0) && camera1.Contains(Input.mousePosition) && !help && !this.quit ) {
            object3D.transform.eulerAngles = new Vector3(0f,180f,0f);
            camChoosed = 0;
            clicked = true;
        }

        if( Input.GetMouseButtonDown(0) && camera2.Contains(Input.mousePosition) && !help && !this.quit ) {
            object3D.transform.eulerAngles = new Vector3(0f,0f,0f);
            camChoosed = 1;
            clicked = true;
        }

        /// botao de help
        Rect helpRect = new Rect (1160, Screen.height - 90 - 64, 72, 64);
        GUI.DrawTexture(new Rect(1160,90,72,64), helpButton);
        if( Input.GetMouseButtonDown(0) && helpRect.Contains(Input.mousePosition) && !clicked ) {
            this.help = true;
            Camera.main.cullingMask = 0;
            clicked = true;
        }
        /// botao de quit
        Rect quit = new Rect (1145, Screen.height - 170 - 64, 72, 64);
        GUI.DrawTexture(new Rect(1145,170,72,64), quitButton);
        if( Input.GetMouseButtonDown(0) && quit.Contains(Input.mousePosition) && !clicked ) {
            this.quit = true;
            Camera.main.cullingMask = 0;
            clicked = true;
        }


        
        /// abriu o help
        if(this.help){
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), helpScreen);
            // OnGUI runs several times per frame while GetMouseButtonDown stays true, so without
            // the clicked check the press that opened this screen would close it at once.
            if(Input.GetMouseButtonDown(0) && !clicked) {
                this.help = false;
                    Camera.main.cullingMask = 1<<8;
                clicked = true;
            }
        }
        /// abriu o quit
        if(this.quit){
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), quitScreen);
            if(Input.GetMouseButtonDown(0) && !clicked) {
                this.quit = false;
                Camera.main.cullingMask = 1<<8;
                clicked = true;
            }
        }



        
        if(Input.GetMouseButtonUp(0)) {
            clicked = false;
        }
    }
}
