/*
 * Handles arrow-key nudging of a text view and writes its settings to an export file. Update adds
 * or subtracts 1 from the x or y part of size for each arrow-key press, or 5 while Shift is held.
 * Each change sends "Changed" through MessageReceiver, passes the new size to Element.SetRect and
 * refreshes the sizex and sizey strings. Export writes the view's fields one per line in a fixed
 * order, copies any existing background and font files next to the export, and records the paths
 * the exported images will have, so a loader must read the fields back in this same order.
 */
using UnityEngine;
using System.IO;

public partial class TextView_Object : GUIObject {

   /// <summary>
   /// Runs every frame and reacts only on the frame a key goes down, so holding a key changes size
   /// once rather than repeatedly.
   /// </summary>
   public override void Update() {
      // The !ShiftHeld() test keeps a shifted press from also taking this 1-step branch, so one
      // press applies exactly one step: with y at 10, Up gives 9 and Shift+Up gives 5.
      if (Input.GetKeyDown("up") && !ShiftHeld()) {
         // The change is announced before size is edited, and the same message is sent whichever
         // key was pressed.
         MessageReceiver.SendMessage("Changed");
         // Up decreases y and Down increases it; Left and Right do the same for x.
         size.y-= 1;
         Element.SetRect(size);
         // The int cast truncates toward zero before the text is built, so an x of 12.7 shows as
         // "12" and -3.5 as "-3".
         sizex = "" + (int) size.x;
         sizey = "" + (int) size.y;
         }
      if (Input.GetKeyDown("down") && !ShiftHeld()) {
         MessageReceiver.SendMessage("Changed");
         size.y+= 1;
         Element.SetRect(size);
         sizex = "" + (int) size.x;
         sizey = "" + (int) size.y;
         }
      if (Input.GetKeyDown("left") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.x-= 1;
            Element.SetRect(size);
            sizex = "" + (int) size.x;
            sizey = "" + (int) size.y;
            }
         if (Input.GetKeyDown("right") && !ShiftHeld()) {
            MessageReceiver.SendMessage("Changed");
            size.x+= 1;
            Element.SetRect(size);
            sizex = "" + (int) size.x;
            sizey = "" + (int) size.y;
            }

      // Same four keys as above with a step of 5. This block is separate from the 1-step checks,
      // which all test !ShiftHeld(), so the two sets never both fire for one press.
      if (ShiftHeld()) {
      if (Input.GetKeyDown("up")) {
         MessageReceiver.SendMessage("Changed");
         size.y-= 5;
         Element.SetRect(size);
         sizex = "" + (int) size.x;
         sizey = "" + (int) size.y;
         }
      if (Input.GetKeyDown("down")) {
         MessageReceiver.SendMessage("Changed");
         size.y+= 5;
         Element.SetRect(size);
         sizex = "" + (int) size.x;
         sizey = "" + (int) size.y;
         }
      if (Input.GetKeyDown("left")) {
            MessageReceiver.SendMessage("Changed");
            size.x-= 5;
            Element.SetRect(size);
            sizex = "" + (int) size.x;
            sizey = "" + (int) size.y;
            }
         if (Input.GetKeyDown("right")) {
            MessageReceiver.SendMessage("Changed");
            size.x+= 5;
            Element.SetRect(size);
            sizex = "" + (int) size.x;
            sizey = "" + (int) size.y;
            }
      }


   }



   /// <summary>
   /// The order of WriteLine and Save calls below is the record format. Moving, adding or removing
   /// a write shifts every later field for whatever reads the file back.
   /// </summary>
   public override void Export(StreamWriter writer, string CopyPath, string imagePath){
      // The type tag comes first so a reader can tell which kind of object the following lines
      // describe.
      writer.WriteLine("TextView");
      writer.WriteLine(name);
      
      SaveRect(writer); //Saves size & pos !

      // The comment is written as a single WriteLine, so a comment containing line breaks would
      // span several lines of the record.
      writer.WriteLine(comment);
      
      SaveBool(visible, writer);
      SaveBool(ReadOnly, writer);
      // The text can hold line breaks, so the marker line "#TEXTVIEWEND#" follows it, and a reader
      // collects lines until it reaches that marker instead of reading a fixed count.
      writer.WriteLine(text + "\n#TEXTVIEWEND#");
      SaveBool(allwaysScroller, writer);          
          

      // Five styles are written in the order gstyle to gstyle5. Their background paths below
      // follow the same order, with eight per style.
      SaveGUIStyle(gstyle,writer);
      SaveGUIStyle(gstyle2,writer);
      SaveGUIStyle(gstyle3,writer);
      SaveGUIStyle(gstyle4,writer);
      SaveGUIStyle(gstyle5,writer);


          // Each background file is copied only if it exists, and the true argument overwrites a
          // file of the same name already in CopyPath. CopyPath is joined to the name by plain
          // concatenation, so it must already end with a separator.
          if(File.Exists(normalBack)){File.Copy(normalBack, CopyPath + Path.GetFileName(normalBack),true);}
          if(File.Exists(hoverBack)){File.Copy(hoverBack, CopyPath + Path.GetFileName(hoverBack),true);}
          if(File.Exists(activeBack)){File.Copy(activeBack, CopyPath + Path.GetFileName(activeBack),true);}
          if(File.Exists(focusBack)){File.Copy(focusBack, CopyPath + Path.GetFileName(focusBack),true);}
          if(File.Exists(onNormalBack)){File.Copy(onNormalBack, CopyPath + Path.GetFileName(onNormalBack),true);}
          if(File.Exists(onHoverBack)){File.Copy(onHoverBack, CopyPath + Path.GetFileName(onHoverBack),true);}
          if(File.Exists(onActiveBack)){File.Copy(onActiveBack, CopyPath + Path.GetFileName(onActiveBack),true);}
          if(File.Exists(onFocusBack)){File.Copy(onFocusBack, CopyPath + Path.GetFileName(onFocusBack),true);}
          
          
          // The path is written whether or not the copy above happened, so a missing file still
          // leaves its line in the record and the line count stays fixed at eight per style. With
          // imagePath "Images/" and normalBack "art/bg.png" the line is "Images/bg.png".
          writer.WriteLine(imagePath + Path.GetFileName(normalBack));
          writer.WriteLine(imagePath + Path.GetFileName(hoverBack));
          writer.WriteLine(imagePath + Path.GetFileName(activeBack));
          writer.WriteLine(imagePath + Path.GetFileName(focusBack));
          writer.WriteLine(imagePath + Path.GetFileName(onNormalBack));
          writer.WriteLine(imagePath + Path.GetFileName(onHoverBack));
          writer.WriteLine(imagePath + Path.GetFileName(onActiveBack));
          writer.WriteLine(imagePath + Path.GetFileName(onFocusBack));

          // The second style's eight backgrounds use the same copy-then-write pattern and the same
          // state order: normal, hover, active, focus and then their "on" forms.
          if(File.Exists(normalBack2)){File.Copy(normalBack2, CopyPath + Path.GetFileName(normalBack2),true);}
          if(File.Exists(hoverBack2)){File.Copy(hoverBack2, CopyPath + Path.GetFileName(hoverBack2),true);}
          if(File.Exists(activeBack2)){File.Copy(activeBack2, CopyPath + Path.GetFileName(activeBack2),true);}
          if(File.Exists(focusBack2)){File.Copy(focusBack2, CopyPath + Path.GetFileName(focusBack2),true);}
          if(File.Exists(onNormalBack2)){File.Copy(onNormalBack2, CopyPath + Path.GetFileName(onNormalBack2),true);}
          if(File.Exists(onHoverBack2)){File.Copy(onHoverBack2, CopyPath + Path.GetFileName(onHoverBack2),true);}
          if(File.Exists(onActiveBack2)){File.Copy(onActiveBack2, CopyPath + Path.GetFileName(onActiveBack2),true);}
          if(File.Exists(onFocusBack2)){File.Copy(onFocusBack2, CopyPath + Path.GetFileName(onFocusBack2),true);}

          writer.WriteLine(imagePath + Path.GetFileName(normalBack2));
          writer.WriteLine(imagePath + Path.GetFileName(hoverBack2));
          writer.WriteLine(imagePath + Path.GetFileName(activeBack2));
          writer.WriteLine(imagePath + Path.GetFileName(focusBack2));
          writer.WriteLine(imagePath + Path.GetFileName(onNormalBack2));
          writer.WriteLine(imagePath + Path.GetFileName(onHoverBack2));
          writer.WriteLine(imagePath + Path.GetFileName(onActiveBack2));
          writer.WriteLine(imagePath + Path.GetFileName(onFocusBack2));

          // The third style set, in the same layout.
          if(File.Exists(normalBack3)){File.Copy(normalBack3, CopyPath + Path.GetFileName(normalBack3),true);}
          if(File.Exists(hoverBack3)){File.Copy(hoverBack3, CopyPath + Path.GetFileName(hoverBack3),true);}
          if(File.Exists(activeBack3)){File.Copy(activeBack3, CopyPath + Path.GetFileName(activeBack3),true);}
          if(File.Exists(focusBack3)){File.Copy(focusBack3, CopyPath + Path.GetFileName(focusBack3),true);}
          if(File.Exists(onNormalBack3)){File.Copy(onNormalBack3, CopyPath + Path.GetFileName(onNormalBack3),true);}
          if(File.Exists(onHoverBack3)){File.Copy(onHoverBack3, CopyPath + Path.GetFileName(onHoverBack3),true);}
          if(File.Exists(onActiveBack3)){File.Copy(onActiveBack3, CopyPath + Path.GetFileName(onActiveBack3),true);}
          if(File.Exists(onFocusBack3)){File.Copy(onFocusBack3, CopyPath + Path.GetFileName(onFocusBack3),true);}

          writer.WriteLine(imagePath + Path.GetFileName(normalBack3));
          writer.WriteLine(imagePath + Path.GetFileName(hoverBack3));
          writer.WriteLine(imagePath + Path.GetFileName(activeBack3));
          writer.WriteLine(imagePath + Path.GetFileName(focusBack3));
          writer.WriteLine(imagePath + Path.GetFileName(onNormalBack3));
          writer.WriteLine(imagePath + Path.GetFileName(onHoverBack3));
          writer.WriteLine(imagePath + Path.GetFileName(onActiveBack3));
          writer.WriteLine(imagePath + Path.GetFileName(onFocusBack3));

          // The fourth style set, in the same layout.
          if(File.Exists(normalBack4)){File.Copy(normalBack4, CopyPath + Path.GetFileName(normalBack4),true);}
          if(File.Exists(hoverBack4)){File.Copy(hoverBack4, CopyPath + Path.GetFileName(hoverBack4),true);}
          if(File.Exists(activeBack4)){File.Copy(activeBack4, CopyPath + Path.GetFileName(activeBack4),true);}
          if(File.Exists(focusBack4)){File.Copy(focusBack4, CopyPath + Path.GetFileName(focusBack4),true);}
          if(File.Exists(onNormalBack4)){File.Copy(onNormalBack4, CopyPath + Path.GetFileName(onNormalBack4),true);}
          if(File.Exists(onHoverBack4)){File.Copy(onHoverBack4, CopyPath + Path.GetFileName(onHoverBack4),true);}
          if(File.Exists(onActiveBack4)){File.Copy(onActiveBack4, CopyPath + Path.GetFileName(onActiveBack4),true);}
          if(File.Exists(onFocusBack4)){File.Copy(onFocusBack4, CopyPath + Path.GetFileName(onFocusBack4),true);}

          writer.WriteLine(imagePath + Path.GetFileName(normalBack4));
          writer.WriteLine(imagePath + Path.GetFileName(hoverBack4));
          writer.WriteLine(imagePath + Path.GetFileName(activeBack4));
          writer.WriteLine(imagePath + Path.GetFileName(focusBack4));
          writer.WriteLine(imagePath + Path.GetFileName(onNormalBack4));
          writer.WriteLine(imagePath + Path.GetFileName(onHoverBack4));
          writer.WriteLine(imagePath + Path.GetFileName(onActiveBack4));
          writer.WriteLine(imagePath + Path.GetFileName(onFocusBack4));
          
          // The fifth and last style set. Its eight lines close the 40 image-path lines in the
          // record.
          if(File.Exists(normalBack5)){File.Copy(normalBack5, CopyPath + Path.GetFileName(normalBack5),true);}
          if(File.Exists(hoverBack5)){File.Copy(hoverBack5, CopyPath + Path.GetFileName(hoverBack5),true);}
          if(File.Exists(activeBack5)){File.Copy(activeBack5, CopyPath + Path.GetFileName(activeBack5),true);}
          if(File.Exists(focusBack5)){File.Copy(focusBack5, CopyPath + Path.GetFileName(focusBack5),true);}
          if(File.Exists(onNormalBack5)){File.Copy(onNormalBack5, CopyPath + Path.GetFileName(onNormalBack5),true);}
          if(File.Exists(onHoverBack5)){File.Copy(onHoverBack5, CopyPath + Path.GetFileName(onHoverBack5),true);}
          if(File.Exists(onActiveBack5)){File.Copy(onActiveBack5, CopyPath + Path.GetFileName(onActiveBack5),true);}
          if(File.Exists(onFocusBack5)){File.Copy(onFocusBack5, CopyPath + Path.GetFileName(onFocusBack5),true);}
          
     
          writer.WriteLine(imagePath + Path.GetFileName(normalBack5));
          writer.WriteLine(imagePath + Path.GetFileName(hoverBack5));
          writer.WriteLine(imagePath + Path.GetFileName(activeBack5));
          writer.WriteLine(imagePath + Path.GetFileName(focusBack5));
          writer.WriteLine(imagePath + Path.GetFileName(onNormalBack5));
          writer.WriteLine(imagePath + Path.GetFileName(onHoverBack5));
          writer.WriteLine(imagePath + Path.GetFileName(onActiveBack5));
          writer.WriteLine(imagePath + Path.GetFileName(onFocusBack5));
          
          // This flag comes after all the style data, so a reader has read every style before it
          // learns whether the standard style is in use.
          SaveBool(StandardStyle, writer);
          
          // The font name is written as given, a full path if it is one, while the copy below
          // keeps only the file name.
          writer.WriteLine(fontname);
          writer.WriteLine(fontsize);

          // Font files are copied only when the name points to an existing file.
          if(File.Exists(fontname)){
              // The last 7 characters of CopyPath are dropped and "Plugins/" is added. For
              // "Build/Images/" (13 characters) this gives "Build/" and then "Build/Plugins/".
              // CopyPath must be at least 7 characters long, or Substring throws.
              string CopyPath2 = CopyPath.Substring(0,CopyPath.Length -7);
              CopyPath2 += "Plugins/";
              File.Copy(fontname, CopyPath2 + Path.GetFileName(fontname),true);
            }
          
          // The selection color is the final field of a TextView record.
          SaveColor(selectionColor, writer);

   }




}
