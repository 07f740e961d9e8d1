/*
 * Builds a desktop alert popup whose labels, picture and context menu are filled in and laid out
 * just before it is displayed. The constructor stores the texts, image and menu, but leaves Font1
 * and Font2 unset. Callers must set Font1, and Font2 when Text2 is not empty, before calling Show.
 * Show reaches the child controls by fixed index inside the first panel, so the casts only work
 * while the base class keeps that control order. The nested metaclass lets Delphi-style code
 * create instances through a shared class reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using DALMEMEX.Controls;

namespace PopupDescription
{
    public class TPopupWindow : DesktopAlert
    {
        // Fields
        public string Text1;
        public string Text2;
        public string Description;
        public Font Font1;
        public Font Font2;
        public Image MyImage;
        public ContextMenu PopupMenu;

        public void Show() // function
        {
            Label Label1, Label3;
            // The first child of the window is the panel that holds every other control adjusted
            // below.
            Panel Panel1 = (Panel)this.Controls[0];
            Panel1.ContextMenu = this.PopupMenu;

            Label1 = (Label) Panel1.Controls[1];
            Label1.Top = Label1.Top + 3;
            Label1.Height = Label1.Height + 2;
            Label1.ContextMenu = this.PopupMenu;

            Label3 = (Label) Panel1.Controls[4];
            Label1.Font = new Font(this.Font1, FontStyle.Bold);
            // With Text2 null or empty, the second label keeps its base font, position and size,
            // and gets no context menu.
            if (!string.IsNullOrEmpty(this.Text2))
            {
                Label Label2;
                Label2 = (Label)Panel1.Controls[0];
                Label2.Top = Label2.Top + 4;
                Label2.Height = Label2.Height + 3;
                Label2.ContextMenu = this.PopupMenu;
                Label2.Font = new Font(this.Font2, this.Font2.Style);
            }

            // The window grows by 28 pixels in each direction, so 300x100 becomes 328x128, to fit
            // the enlarged labels.
            base.Height += 28;
            base.Width += 28;

            Label3.Top = Label3.Top + 10;
            Label3.Height = Label3.Height + 12;
            Label3.Width = Label3.Width + 12;

            PictureBox PictureBox1 = (PictureBox)Panel1.Controls[3];
            PictureBox1.Image = this.MyImage;
            PictureBox1.ContextMenu = this.PopupMenu;

            Panel Panel2 = (Panel)Panel1.Controls[2];

            base.Show();
        }
        public TPopupWindow(string Text1, string Text2, string Description, Image MyImage, ContextMenu PopupMenu) : base(Text1, Text2, Description)
        {
            this.Text1 = Text1;
            this.Text2 = Text2;
            this.Description = Description;
            this.PopupMenu = PopupMenu;
            this.MyImage = MyImage;
        }

        // Nested Types
        [ComVisible(false), CLSCompliant(false)]
        public class PopupWindowMetaclass : Borland.Delphi.System.ClassReference
        {
            // Fields
            public static TPopupWindow.PopupWindowMetaclass Instance;

            // Methods
            public PopupWindowMetaclass()
            {
                this.FInstanceTypeHandle = typeof(TPopupWindow).TypeHandle;
            }

            /// <summary>
            /// Creates the shared Instance and forces TPopupWindow's static initialization before
            /// the metaclass is used.
            /// </summary>
            static PopupWindowMetaclass()
            {
                TPopupWindow.PopupWindowMetaclass.Instance = new TPopupWindow.PopupWindowMetaclass();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPopupWindow).TypeHandle);
            }
            
            public virtual object CreateInstance(string Text1, string Text2, string Description, Image MyImage, ContextMenu PopupMenu) // function
            {
                return new TPopupWindow(Text1, Text2, Description, MyImage, PopupMenu);
            }
        }

    }

}
