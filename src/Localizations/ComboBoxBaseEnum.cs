using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// Fills a combo box with the translated values of an enum and reads the chosen value back.
    /// </summary>
    public abstract class ComboBoxBaseEnum : IDisposable
    {
        #region Fields

        private readonly List<string> excluded = new List<string>();

        #endregion

        #region Properties

        public ComboBox ComboBox { get; private set; }

        /// <summary>
        /// The enum number of the selected item, or the selected index when it is no enum item.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                if (this.ComboBox == null)
                {
                    return -1;
                }
                var item = this.ComboBox.SelectedItem as EnumValue;
                return item != null ? item.Value : this.ComboBox.SelectedIndex;
            }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            this.ComboBox = null;
        }

        public void Exclude(string name)
        {
            this.excluded.Add(name);
        }

        public void LoadData(ITranslationRoot root, Type enumType, ComboBox comboBox)
        {
            this.ComboBox = comboBox;
            comboBox.BeginUpdate();
            try
            {
                comboBox.Items.Clear();
                foreach (var value in Enum.GetValues(enumType))
                {
                    var name = Enum.GetName(enumType, value);
                    if (this.excluded.Contains(name))
                    {
                        continue;
                    }
                    comboBox.Items.Add(new EnumValue(Convert.ToInt32(value), LocalizationManager.GetEnumText(enumType, value, root)));
                }
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        #endregion
    }
}
