using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TalvoVik.Controls
{
    /// <summary>
    /// Hosts the text in the RichEdit50W window class from msftedit.dll instead of the base
    /// RichTextBox's default class.
    /// </summary>
    public class RichTextBoxV5 : RichTextBox
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr LoadLibrary(string path);

        private static IntPtr moduleHandle;

        // Mono asks for CreateParams inside the base constructor, before the text box can answer
        // Multiline; until this constructor has run, the base values serve.
        private readonly bool _constructed;

        public RichTextBoxV5()
        {
            _constructed = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                if (!_constructed)
                {
                    return base.CreateParams;
                }
                if (moduleHandle == IntPtr.Zero)
                {
                    // The library is loaded only once per process; the handle is static and is
                    // never freed.
                    moduleHandle = LoadLibrary("msftedit.dll");

                    // Handles below 32 are treated as load failure, so the error code from
                    // LoadLibrary is reported.
                    if ((long)moduleHandle < 32)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "Could not load Msftedit.dll");
                    }
                }
                CreateParams createParams = base.CreateParams;
                // Changing the class name is only valid because msftedit.dll has just been loaded;
                // window creation would fail without it.
                createParams.ClassName = "RichEdit50W";
                if (this.Multiline)
                {
                    if ((this.ScrollBars & RichTextBoxScrollBars.Horizontal) != 0 && !this.WordWrap)
                    {
                        createParams.Style |= 0x00100000; // WS_HSCROLL
                        // The value 16 is tested as a flag on ScrollBars; it only adds
                        // ES_DISABLENOSCROLL when the matching scroll bar bit is already set.
                        if ((this.ScrollBars & (RichTextBoxScrollBars)16) != 0)
                        {
                            createParams.Style |= 0x00002000; // ES_DISABLENOSCROLL
                        }
                    }
                    if ((this.ScrollBars & RichTextBoxScrollBars.Vertical) != 0)
                    {
                        createParams.Style |= 0x00200000; // WS_VSCROLL
                        if ((this.ScrollBars & (RichTextBoxScrollBars)16) != 0)
                        {
                            createParams.Style |= 0x00002000; // ES_DISABLENOSCROLL
                        }
                    }
                }
                // A FixedSingle border that has WS_BORDER set is switched to a client edge:
                // -8388609 is the bitwise complement of 0x800000.
                if (BorderStyle.FixedSingle == this.BorderStyle && (createParams.Style & 0x800000) != 0)
                {
                    createParams.Style &= -8388609; // !WS_BORDER
                    createParams.ExStyle |= 0x00000200; // WS_EX_CLIENTEDGE
                }
                return createParams;
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
