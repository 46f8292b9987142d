/*
 * Pairs a set of modifier flags with one key and turns the pair into display text such as "Ctrl +
 * Shift + A". Clone returns a new instance that holds the same two values.
 */
using System;
using System.Windows.Forms;

namespace DesktopPaintor
{
    class HotKey
    {
        private WinHotKey.KeyModifiers _Modifiers;
        private Keys _Key;

        public HotKey()
        { }

        public HotKey(WinHotKey.KeyModifiers Modifiers, Keys Key)
        {
            _Modifiers = Modifiers;
            _Key = Key;
        }

        public WinHotKey.KeyModifiers Modifiers
        {
            get { return _Modifiers; }
            set { _Modifiers = value; }
        }

        public Keys Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public override string ToString()
        {

                string tmp=String.Empty;
                // The modifiers always appear in the order Ctrl, Shift, Alt, whatever order the
                // flags were set in. The Windows flag adds no text.
                if ((_Modifiers & WinHotKey.KeyModifiers.Control) != 0)
                    tmp += "Ctrl + ";
                if ((_Modifiers & WinHotKey.KeyModifiers.Shift) != 0)
                    tmp += "Shift + ";
                if ((_Modifiers & WinHotKey.KeyModifiers.Alt) != 0)
                    tmp += "Alt + ";

                // The key name is added when a key is set, or when no modifiers are set. So
                // Ctrl+Shift with Keys.None ends at "Ctrl + Shift + ", and an empty hotkey shows
                // "None".
                if (_Key != Keys.None || _Modifiers == WinHotKey.KeyModifiers.None) // Just modifiers keys for initial value
                    tmp += _Key.ToString();
            return tmp;
        }

        public HotKey Clone()
        {
            return new HotKey(_Modifiers, _Key);
        }
    }
}
