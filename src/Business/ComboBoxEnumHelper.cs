/*
 * Fills WinForms combo boxes from enum types and maps the selection back to an enum value. Load
 * wraps each box in a ComboBoxEnum and excludes any given values by their string names. It then
 * loads the items using the nearest ancestor that is an ITranslationRoot, and selects the initial
 * value. Wrappers build up in a list that Find searches by reference and Dispose releases.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Localizations;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ComboBoxEnumHelper : IDisposable
    {
        private readonly List<ComboBoxBaseEnum> comboBoxEnums = new List<ComboBoxBaseEnum>();

        public void Dispose()
        {
            foreach (var com in comboBoxEnums)
            {
                com.Dispose();
            }
            comboBoxEnums.Clear();
        }

        public ComboBoxBaseEnum Find(ComboBox comboBox)
        {
            foreach (var com in comboBoxEnums)
            {
                if (ReferenceEquals(com.ComboBox, comboBox))
                    return com;
            }
            return null;
        }

        /// <summary>
        /// Boxes not loaded through this helper fall back to their SelectedIndex. Either way an int
        /// is boxed and unboxed to T, so T must be int or an int-based enum, or the cast throws.
        /// </summary>
        public T GetValue<T>(ComboBox comboBox)
        {
            var comboBoxEnum = this.Find(comboBox);
            if (comboBoxEnum == null)
                return (T)(object)comboBox.SelectedIndex;
            return (T)(object)comboBoxEnum.CurrentIndex;
        }

        public void Load<T>(ComboBox comboBox, T value, params T[] excluded)
        {
            var com = new ComboBoxEnum<T>();
            
            if (excluded != null && excluded.Length > 0)
            {
                foreach (T excludedValue in excluded)
                {
                    com.Exclude(excludedValue.ToString());
                }
            }

            comboBoxEnums.Add(com);
            com.LoadData(GetRoot(comboBox), typeof(T), comboBox);
            this.SetValue(comboBox, value);
        }

        public void Load<T>(ComboBox comboBox, T value)
        {
            this.Load(comboBox, value, null);
        }

        /// <summary>
        /// Selects the first EnumValue item whose Value equals value cast to int; items valued 0, 1
        /// and 2 with value 2 select index 2. A miss, or reaching an item that is not an EnumValue,
        /// selects index 0.
        /// </summary>
        public void SetValue<T>(ComboBox comboBox, T value)
        {
            if (comboBox.Items.Count == 0)
                return;

            for (int index = 0; index < comboBox.Items.Count; index++)
            {
                var item = comboBox.Items[index] as EnumValue;
                if (item == null)
                    break;

                if (item.Value == (int)(object)value)
                {
                    comboBox.SelectedIndex = index;
                    return;
                }
            }

            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Recurses up Parent links and returns null when the chain ends without a translation
        /// root.
        /// </summary>
        private static ITranslationRoot GetRoot(Control control)
        {
            if (control == null || control.Parent == null)
                return null;

            if (control.Parent is ITranslationRoot)
                return control.Parent as ITranslationRoot;
            
            return GetRoot(control.Parent);
        }
    }
}
