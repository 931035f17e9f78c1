// Stand-in for the Rebex libraries (paid, not used): sending text and keys to a terminal's shell
// and waiting for a prompt.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Rebex.TerminalEmulation
{
    public class Scripting
    {
        /// <summary>
        /// Each key always gets its sequence from this one fixed table, whatever the terminal's
        /// FunctionKeysMode, whereas Rebex encodes function keys by the function keys mode set for
        /// the terminal.
        /// </summary>
        private static readonly Dictionary<FunctionKey, string> sequences = new Dictionary<FunctionKey, string>
            {
                { FunctionKey.F1, "\x1bOP" }, { FunctionKey.F2, "\x1bOQ" }, { FunctionKey.F3, "\x1bOR" }, { FunctionKey.F4, "\x1bOS" },
                { FunctionKey.F5, "\x1b[15~" }, { FunctionKey.F6, "\x1b[17~" }, { FunctionKey.F7, "\x1b[18~" }, { FunctionKey.F8, "\x1b[19~" },
                { FunctionKey.F9, "\x1b[20~" }, { FunctionKey.F10, "\x1b[21~" }, { FunctionKey.F11, "\x1b[23~" }, { FunctionKey.F12, "\x1b[24~" },
                { FunctionKey.UpArrow, "\x1b[A" }, { FunctionKey.DownArrow, "\x1b[B" }, { FunctionKey.RightArrow, "\x1b[C" }, { FunctionKey.LeftArrow, "\x1b[D" },
                { FunctionKey.Home, "\x1b[1~" }, { FunctionKey.End, "\x1b[4~" }, { FunctionKey.Insert, "\x1b[2~" }, { FunctionKey.Delete, "\x1b[3~" },
                { FunctionKey.PageUp, "\x1b[5~" }, { FunctionKey.PageDown, "\x1b[6~" }, { FunctionKey.Backspace, "\x7f" },
                { FunctionKey.Escape, "\x1b" }, { FunctionKey.Enter, "\r" }
            };

        private readonly TerminalControl terminal;

        internal Scripting(TerminalControl terminal)
        {
            this.terminal = terminal;
            this.Timeout = 60000;
        }

        /// <summary>
        /// The text ReadUntilPrompt waits for.
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// Milliseconds ReadUntilPrompt waits.
        /// </summary>
        public int Timeout { get; set; }

        internal static string GetSequence(FunctionKey key)
        {
            return sequences[key];
        }

        /// <summary>
        /// Waits until the shell has printed the prompt and returns what came before it.
        /// </summary>
        public string ReadUntilPrompt()
        {
            if (string.IsNullOrEmpty(this.Prompt))
            {
                throw new InvalidOperationException("No prompt is set.");
            }

            DateTime end = DateTime.UtcNow.AddMilliseconds(this.Timeout);
            while (DateTime.UtcNow < end)
            {
                string received = this.terminal.TakeReceived(this.Prompt);
                if (received != null)
                {
                    return received;
                }

                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }

            throw new TimeoutException("The prompt '" + this.Prompt + "' did not come within the timeout.");
        }

        public void Send(string text)
        {
            this.terminal.SendToShell(text);
        }

        public void Send(FunctionKey key)
        {
            this.terminal.SendToShell(GetSequence(key));
        }

        public void Send(ConsoleKeyInfo key)
        {
            if ((key.Modifiers & ConsoleModifiers.Control) != 0 && key.Key >= ConsoleKey.A && key.Key <= ConsoleKey.Z)
            {
                this.terminal.SendToShell(((char)(key.Key - ConsoleKey.A + 1)).ToString());
                return;
            }

            this.terminal.SendToShell(key.KeyChar.ToString());
        }

        public void Send(ConsoleKey key, ConsoleModifiers modifiers)
        {
            char keyChar = key >= ConsoleKey.A && key <= ConsoleKey.Z ? (char)('a' + (key - ConsoleKey.A)) : (char)key;
            this.Send(new ConsoleKeyInfo(keyChar, key, (modifiers & ConsoleModifiers.Shift) != 0, (modifiers & ConsoleModifiers.Alt) != 0, (modifiers & ConsoleModifiers.Control) != 0));
        }
    }
}
