/*
 * Types macro sequences into the window that has focus. Send fills $USERNAME$, $DOMAIN$,
 * optionally $PASSWORD$, and $MACRO_PASSWORD$ from the connection, then expands variables.
 * SplitCommands then tokenizes the text with CharReader, ReadBrace and ReadParenthese into brace
 * commands, parenthesized groups, modifier runs, spaces and plain text. ProcessCommand runs those
 * tokens on a background thread, sending each keystroke or window action back through
 * ThreadManager.Invoke and sleeping between commands, so Send returns before typing ends. Plain
 * text goes through the shared KeyboardSimulator and brace forms go through SendKeys.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SendKeyManager
    {
        /// <summary>
        /// One simulator instance is shared by every send and exposed through the KeyboardSimulator
        /// property.
        /// </summary>
        private static readonly KeyboardSimulator keyboardSimulator = new KeyboardSimulator();

        public static void InitSendInput()
        {
            try
            {
                // Sets the SendKeys app setting so the WinForms SendKeys class uses its SendInput
                // method; if setting it throws, the error is logged silently.
                System.Configuration.ConfigurationManager.AppSettings.Set("SendKeys", "SendInput");
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
            }
        }

        /// <summary>
        /// delay is the pause for {DELAY} and commandDelay the pause after most other commands,
        /// both in milliseconds as passed to Thread.Sleep. $MACRO_PASSWORD$ reads connection.Events
        /// directly, so that placeholder needs a non-null connection.
        /// </summary>
        public static void Send(string sequence, int delay, int commandDelay, Connection connection = null, bool includePassword = false)
        {
            if (string.IsNullOrEmpty(sequence))
                return;

            if (sequence.Contains("$USERNAME$"))
            {
                var _userName = ConnectionManager.ExtractUserName(connection, true);
                sequence = sequence.Replace("$USERNAME$", _userName);
            }

            if (sequence.Contains("$DOMAIN$"))
            {
                var _domain = ConnectionManager.ExtractDomain(connection, true);
                sequence = sequence.Replace("$DOMAIN$", _domain);
            }

            // A lone opening brace with no closing brace anywhere in the sequence becomes {{}.
            // SplitCommands reads that as the bare-brace command, so a literal { is typed, while a
            // sequence with any closing brace keeps its braces as commands.
            if (sequence.Contains("{") && !sequence.Contains("}"))
            {
                sequence = sequence.Replace("{", "{{}");
            }

            // Done after the brace escaping so password text is not affected by it.
            // ReplacePasswordChars turns "a%b" into "a{%}b", which SplitCommands splits into "a",
            // "%" and "b" and which are typed as plain text.
            if (includePassword && sequence.Contains("$PASSWORD$"))
            {
                var _password = ConnectionManager.ExtractPassword(connection, true);
                _password = ReplacePasswordChars(_password);
                sequence = sequence.Replace("$PASSWORD$", _password);
            }

            if (sequence.Contains("$MACRO_PASSWORD$"))
            {
                var password = connection.Events.AfterConnectionTypingMacroPassword;
                password = ReplacePasswordChars(password);
                sequence = sequence.Replace("$MACRO_PASSWORD$", password);
            }

            // Variables are expanded last, so the values they insert get neither brace nor
            // password escaping.
            sequence = VariableManager.ReplaceVariables(sequence, connection);

            var commands = SplitCommands(sequence);
            
            // Tokenizing happens on the caller's thread and only typing runs in the background, so
            // a FormatException from ReadParenthese reaches the caller of Send.
            ThreadManager.ExecuteInBackground((state) =>
                {
                    ProcessCommand(delay, commandDelay, commands);
                }
            );
        }
                       
        /// <summary>
        /// Each command is tested by case-insensitive substring in this order: {DELAY}, previous
        /// window, Ctrl+Alt+Del, {WINDOW:, then keystrokes; a command containing several keywords
        /// takes the first branch. UI actions go through ThreadManager.Invoke while the sleeps stay
        /// on this background thread.
        /// </summary>
        private static void ProcessCommand(int delay, int commandDelay, IEnumerable<string> commands)
        {
            try
            {
                foreach (var command in commands)
                {
                    var commandValue = command;
                    if (command.ToUpperInvariant().Contains("{DELAY}"))
                    {
                        System.Threading.Thread.Sleep(delay);
                    }
                    else if (command.ToUpperInvariant().Contains("{PREV-WINDOW}") || command.ToUpperInvariant().Contains("{PRE-WINDOW}"))
                    {
                        ThreadManager.Invoke(delegate
                            {
                                SendFocusPreviousWindows();
                            }
                        );

                        System.Threading.Thread.Sleep(commandDelay);
                    }
                    else if (command.ToUpperInvariant().Contains("{CTRL-ALT-DEL}") || command.ToUpperInvariant().Contains("{CTRL-ALT-DELETE}"))
                    {
                        ThreadManager.Invoke(SendCtrlAltDelete);
                        System.Threading.Thread.Sleep(commandDelay);
                    }
                    else if (command.ToUpperInvariant().Contains("{WINDOW:"))
                    {
                        ThreadManager.Invoke(() => SendFindWindow(commandValue));
                        System.Threading.Thread.Sleep(commandDelay);
                    }
                    else
                    {
                        // A fresh modifier list per command, filled by SendEnter or SendTab from
                        // any +, % or ^ in the command.
                        var modifier = new List<KeyboardSimulator.VirtualKeyCode>();
                        if (command.ToUpperInvariant().Contains("{ENTER}"))
                        {
                            ThreadManager.Invoke(() => SendEnter(modifier, commandValue));
                        }
                        else if (command.ToUpperInvariant().Contains("{TAB}"))
                        {
                            ThreadManager.Invoke(() => SendTab(modifier, commandValue));
                        }
                        else if (command == "{")
                        {
                            // The bare brace produced from {{} is sent in SendKeys' escaped form
                            // so that a literal { is typed.
                            ThreadManager.Invoke(delegate { SendKeys.Send("{{}"); });
                        }
                        else if (command.Contains("{"))
                        {
                            // Other brace forms, such as "^{c}", which SplitCommands keeps as one
                            // token, are left to SendKeys to interpret.
                            ThreadManager.Invoke(() => SendKeys.Send(commandValue));
                        }
                        else
                        {
                            // A pause follows only non-blank text, so a space or tab token is
                            // typed with no delay after it.
                            ThreadManager.Invoke(() => keyboardSimulator.SimulateTextEntry(commandValue));
                            if (!string.IsNullOrEmpty(commandValue.Trim()))
                                System.Threading.Thread.Sleep(commandDelay);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and shown on the UI thread, with the full exception text at
                // Debug level and only its message otherwise; commands after the failing one are
                // not sent.
                ThreadManager.Invoke(delegate
                    {
                        LogManager.LogDebugError(e);
                        if (OptionManager.Options.IsDebugLevel(DebugLevel.Debug))
                            UIManager.ShowErrorMessage(MsgResources.UnableToExecuteTheMacroCrLfCrLf + e);
                        else
                            UIManager.ShowErrorMessage(MsgResources.UnableToExecuteTheMacroCrLfCrLf + e.Message);
                }
                );
            }
        }

        public static KeyboardSimulator KeyboardSimulator { get { return keyboardSimulator; } }

        /// <summary>
        /// Walks the z-order down from the main window with GW_HWNDNEXT and brings forward the
        /// first other window that is visible and has a non-empty title. Returns false when none is
        /// found or when an exception occurs.
        /// </summary>
        public static bool SendFocusPreviousWindows()
        {
            try
            {
                IntPtr hWndCurr = UIManager.MainWindowHandle;

                IntPtr hWnd = WinAPI.GetWindow(hWndCurr, WinAPI.GW_HWNDNEXT);
                do
                {
                    if (hWnd != hWndCurr)
                    {
                        int style = WinAPI.GetWindowLong(hWnd, WinAPI.GWL_STYLE);
                        if ((style & WinAPI.WS_VISIBLE) != 0 && WinAPI.GetWindowTextLength(hWnd) > 0)
                        {
                            break;
                        }
                    }
                    hWnd = WinAPI.GetWindow(hWnd, WinAPI.GW_HWNDNEXT);
                } while (hWnd != System.IntPtr.Zero);

                if (hWnd == System.IntPtr.Zero)
                {
                    return false;
                }

                return Daldevel.Utils.WindowUtils.ForceForegroundWindow(hWnd);
            }
            catch (Exception e)
            {
                LogManager.LogDebugError(e);
            }
            return false;
        }

        public static void Send(string sequence)
        {
            // Uses 300 ms for {DELAY}, 50 ms between commands, no connection and no password
            // substitution.
            Send(sequence, 300, 50, null, false);
        }

        public static void SendCtrlAltDelete()
        {
            // Holds CONTROL and MENU (Alt) while Delete is pressed, as one modified keystroke.
            KeyboardSimulator.ModifiedKeyStroke(new[] { KeyboardSimulator.VirtualKeyCode.CONTROL, KeyboardSimulator.VirtualKeyCode.MENU }, KeyboardSimulator.VirtualKeyCode.DELETE);
        }

        private static void SendFindWindow(string commandValue)
        {
            bool ok = false;
            // Refreshes the window list and scans it until a visible window whose title contains
            // the name (case-sensitive) is brought forward, or the user declines the retry prompt.
            while (!ok)
            {
                // Drops the eight-character "{WINDOW:" prefix and the closing brace:
                // "{WINDOW:Notepad}" has length 16, so Substring(8, 7) yields "Notepad".
                var windowName = commandValue.Trim().Substring(8, commandValue.Length - 9).Trim();
                WindowManager.Refresh();
                foreach (WindowManager.WindowInfo windowInfo in WindowManager.List)
                {
                    string title = windowInfo.Title;
                    if (title.Contains(windowName) && windowInfo.IsVisible)
                    {
                        Daldevel.Utils.WindowUtils.ForceForegroundWindow(windowInfo.Handle);
                        ok = true;
                        break;
                    }
                }

                if (!ok)
                    if (!UIManager.ShowRetryMessage(string.Format(MsgResources.UnableToFindAWindowContainingTheTitleX, windowName)))
                        return;
            }
        }

        /// <summary>
        /// With no modifiers a plain Enter press is sent; otherwise the modifiers are held around
        /// it, so "+{ENTER}" gives Shift+Enter.
        /// </summary>
        private static void SendEnter(List<KeyboardSimulator.VirtualKeyCode> modifier, string commandValue)
        {
            FillModifier(commandValue, modifier);

            if (modifier.Count == 0)
                keyboardSimulator.KeyPress(KeyboardSimulator.VirtualKeyCode.RETURN);
            else
                keyboardSimulator.ModifiedKeyStroke(modifier.ToArray(), KeyboardSimulator.VirtualKeyCode.RETURN);
        }

        /// <summary>
        /// Same modifier rule as SendEnter, with Tab as the key.
        /// </summary>
        private static void SendTab(List<KeyboardSimulator.VirtualKeyCode> modifier, string commandValue)
        {
            FillModifier(commandValue, modifier);

            if (modifier.Count == 0)
                keyboardSimulator.KeyPress(KeyboardSimulator.VirtualKeyCode.TAB);
            else
                keyboardSimulator.ModifiedKeyStroke(modifier.ToArray(), KeyboardSimulator.VirtualKeyCode.TAB);
        }

        /// <summary>
        /// Maps SendKeys' modifier characters to virtual keys (+ Shift, % Alt, ^ Ctrl); presence
        /// anywhere in the command counts, and each modifier is added at most once.
        /// </summary>
        private static void FillModifier(string command, IList<KeyboardSimulator.VirtualKeyCode> modifier)
        {
            if (command.Contains("+"))
            {
                modifier.Add(KeyboardSimulator.VirtualKeyCode.SHIFT);
            }

            if (command.Contains("%"))
            {
                modifier.Add(KeyboardSimulator.VirtualKeyCode.MENU);
            }

            if (command.Contains("^"))
            {
                modifier.Add(KeyboardSimulator.VirtualKeyCode.CONTROL);
            }
        }

        /// <summary>
        /// Forward-only cursor that returns '\0' past the end, which the parsers treat as end of
        /// input, so a NUL character inside the text also stops parsing.
        /// </summary>
        private sealed class CharReader
        {
            private readonly string text = string.Empty;

            private int position;

            public CharReader(string str)
            {
                text = str;
            }

            public char ReadChar()
            {
                if (position < 0)
                    return '\0';

                if (position >= text.Length)
                    return '\0';

                var c = text[position];
                position++;
                return c;
            }
        }

        /// <summary>
        /// Called after an opening brace was consumed, and copies the brace command into the
        /// builder. The first two characters settle short forms: "{{}", "{}}" and one-character
        /// forms like "{a}" close at once. Longer contents are copied up to the closing brace,
        /// recursing into nested parentheses and braces. A ')' ends it without being copied, and
        /// input that ends early leaves a partial command.
        /// </summary>
        private static void ReadBrace(CharReader charReader, StringBuilder stringBuilder)
        {
            stringBuilder.Append('{');
            char c = charReader.ReadChar();
            if (c == '\0')
                return;

            var n = charReader.ReadChar();
            if (n == '\0')
                return;

            if (c == '{' && n == '}')
            {
                stringBuilder.Append("{}");
                return;
            }
            if (c == '}' && n == '}')
            {
                stringBuilder.Append("}}");
                return;
            }
            if (n == '}')
            {
                stringBuilder.Append(c);
                stringBuilder.Append(n);
                return;
            }

            stringBuilder.Append(c);
            stringBuilder.Append(n);

            while (true)
            {
                c = charReader.ReadChar();
                if (c == '\0' || c == ')')
                    return;
                else if (c == '(')
                {
                    ReadParenthese(charReader, stringBuilder);
                }
                else if (c == '{')
                {
                    ReadBrace(charReader, stringBuilder);
                }
                else if (c == '}')
                {
                    stringBuilder.Append(c);
                    return;
                }
                else
                {
                    stringBuilder.Append(c);
                }
            }
        }

        /// <summary>
        /// Copies a parenthesized group, including nested groups and brace commands, up to its
        /// matching ')'. Reaching end of input or a '}' first throws FormatException.
        /// </summary>
        private static void ReadParenthese(CharReader charReader, StringBuilder stringBuilder)
        {
            stringBuilder.Append('(');
            while (true)
            {
                var c = charReader.ReadChar();
                if (c == '\0' || c == '}')
                    throw new FormatException();

                if (c == ')')
                {
                    stringBuilder.Append(c);
                    return;
                }
                if (c == '(')
                {
                    ReadParenthese(charReader, stringBuilder);
                }
                else if (c == '{')
                {
                    ReadBrace(charReader, stringBuilder);
                }
                else
                {
                    stringBuilder.Append(c);
                }
            }
        }

        /// <summary>
        /// Null or empty values are returned unchanged.
        /// </summary>
        private static string ReplacePasswordChars(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            return value.Replace("%", "{%}").Replace("(", "{(}").Replace(")", "{)}");
        }

        /// <summary>
        /// Plain characters accumulate until a delimiter. A modifier (+, ^ or %) joins the pending
        /// text, and once that text holds a modifier it is not flushed, so "+{TAB}" stays one
        /// token. Top-level ')' and '}' are dropped. Example: "ab {ENTER}" becomes "ab", " ",
        /// "{ENTER}".
        /// </summary>
        private static IEnumerable<string> SplitCommands(string commands)
        {
            if (string.IsNullOrEmpty(commands))
                return new string[] { };

            var list = new List<string>();

            var charReader = new CharReader(commands);
            var stringBuilder = new StringBuilder();
            while (true)
            {
                char c = charReader.ReadChar();
                if (c == '\0')
                    break;

                switch (c)
                {
                    case ')':
                    case '}':
                        break;
                    case '(':
                    case '{':
                    case ' ':
                    case '\t':
                    case '+':
                    case '^':
                    case '%':
                        var value = stringBuilder.ToString();
                        if (value.IndexOfAny(new char[] { '+', '^', '%', ' ', '\t' }) < 0)
                        {
                            if (value.Length > 0)
                            {
                                list.Add(TrimFalseCommand(value));
                            }

                            stringBuilder.Remove(0, stringBuilder.Length);
                        }

                        if (c == '(')
                        {
                            ReadParenthese(charReader, stringBuilder);
                            if (stringBuilder.Length > 0)
                            {
                                list.Add(TrimFalseCommand(stringBuilder.ToString()));
                            }

                            stringBuilder.Remove(0, stringBuilder.Length);
                        }
                        else if (c == '{')
                        {
                            ReadBrace(charReader, stringBuilder);
                            if (stringBuilder.Length > 0)
                            {
                                list.Add(TrimFalseCommand(stringBuilder.ToString()));
                            }

                            stringBuilder.Remove(0, stringBuilder.Length);
                        }
                        else if (c == ' ')
                        {
                            list.Add(" ");
                            stringBuilder.Remove(0, stringBuilder.Length);
                        }
                        else if (c == '\t')
                        {
                            list.Add("\t");
                            stringBuilder.Remove(0, stringBuilder.Length);
                        }
                        else
                        {
                            stringBuilder.Append(c);
                        }
                        break;
                    default:
                        stringBuilder.Append(c);
                        break;
                }
            }
            // Flushes trailing text that no delimiter followed.
            if (stringBuilder.Length > 0)
            {
                list.Add(TrimFalseCommand(stringBuilder.ToString()));
            }
            return list.ToArray();
        }

        private static string TrimFalseCommand(string command)
        {
            if (string.IsNullOrEmpty(command))
                return string.Empty;

            // Unwraps three-character brace commands to their inner character: "{%}" becomes "%"
            // and is typed as text, while "{{}" becomes "{" and takes the bare-brace branch in
            // ProcessCommand.
            if (command.Length == 3 && command.StartsWith("{") && command.EndsWith("}"))
                return command.Substring(1, 1);

            return command;
        }
    }
}
