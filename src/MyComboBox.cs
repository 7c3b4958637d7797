/*
 * A ComboBox that carries an integer Index and two flags, IsAC and IsGPIODisplay, held in plain
 * fields with no behavior of their own and separate from SelectedIndex.
 */
using System;
using System.Windows.Forms;

namespace SLIMProgrammer
{
    public class MyComboBox : ComboBox
    {
        int _index;
        bool _IsAC;
        bool _IsGPIODisplay;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public bool IsAC
        {
            get { return _IsAC; }
            set { _IsAC = value; }
        }

        public bool IsGPIODisplay
        {
            get { return _IsGPIODisplay; }
            set { _IsGPIODisplay = value; }
        }
    }
}
