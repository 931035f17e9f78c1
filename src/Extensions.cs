/*
 * Extension helpers for splitting sequences, culture-specific formatting and running actions on a
 * WinForms control's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.RemoteDesktopManager
{
    public static class Extensions
    {
        /// <summary>
        /// numberOfBatches is each list's size: 7 items with 3 give indexes 0-2, 3-5, 6, so lists
        /// of 3, 3 and 1. Zero throws at call time.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> items, int numberOfBatches)
        {
            return items.Select((item, index) => new { item, index }).GroupBy(x => x.index / numberOfBatches).Select(g => g.Select(x => x.item).ToList()).ToList();    
        }


        /// <summary>
        /// Iterates a copy so act may alter the source; returns that copy, or null for a null list.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> list, Action<T> act)
        {
            if (list != null)
            {
                var listCopy = list.ToList();
                foreach (var item in listCopy)
                {
                    act(item);
                }
                return listCopy;
            }

            return null;
        }
        public static string FormatInvariant(this string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }

        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// BeginInvoke returns without waiting, whereas UIThreadInvoke blocks until the action
        /// finishes.
        /// </summary>
        public static void UIThread(this System.Windows.Forms.Control control, Action action)
        {
            if (control.InvokeRequired)  // UI
                control.BeginInvoke(action);
            else
                action();            
        }
    
        public static void UIThreadInvoke(this System.Windows.Forms.Control control, Action action)
        {
            if (control.InvokeRequired)  // UI
                control.Invoke(action);
            else
                action();
        }
    }
}
