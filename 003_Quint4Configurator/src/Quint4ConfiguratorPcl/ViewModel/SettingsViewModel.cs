/*
 * Backs the settings page: a language picker, the data path and the memory-dump flag. InitControls
 * builds the list of selectable languages from resource texts. Path and WriteDump read and write
 * straight through to the main view model without storage of their own. Visible greys the main
 * window while the page is open. Leave either restores the main window or keeps it greyed,
 * depending on whether the start page is showing.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Quint4Configurator.Properties;

namespace Quint4ConfiguratorPcl.ViewModel
{
    public class SettingsViewModel : ViewModelBase
    {
        #region EnumDeclaration
        /// <summary>
        /// Languages offered in the picker; as the first member, GERMAN is also the value of
        /// SelectedLanguage until something assigns it.
        /// </summary>
        public enum LangSelValue
        {
            GERMAN,
            ENGLISH,
            RUSSIAN,
            JAPANESE,
            CHINESE
        }
        #endregion EnumDeclaration

        #region Class
        /// <summary>
        /// Pairs an enum value with its display text for one picker entry.
        /// </summary>
        public class LangSelection
        {
            public LangSelValue LangSelect
            {
                get;
                set;
            }

            public string LangText
            {
                get;
                set;
            }
        }
        #endregion Class

        #region Variable
        private MainViewModelBase mainViewModel;
        private List<LangSelection> langSelectionList;
        private LangSelValue selectedLanguage;
        private string passwordOld;
        private bool visible;
        #endregion Variable

        #region ConstructorAndDestructor
        /// <summary>
        /// Initializes a new SettingsViewModel instance.
        /// </summary>
        public SettingsViewModel()
        {
            LeaveCommand = new RelayCommand(() => this.Leave());
            this.InitControls();
        }

        public SettingsViewModel(MainViewModelBase mainViewModel)
        {
            this.mainViewModel = mainViewModel;
            LeaveCommand = new RelayCommand(() => this.Leave());
            this.InitControls();
        }

        #endregion ConstructorAndDestructor

        #region ViewModelCommands
        public ICommand LeaveCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Initiliasierung aller Controls
        /// </summary>
        private void InitControls()
        {
            //Language
            List<LangSelection> langList = new List<LangSelection>();

            // Entries are added in the same order as the enum, five in all, and each caption comes
            // from PCLRes.
            langList.Add(new LangSelection()
            {
                LangSelect = LangSelValue.GERMAN,
                LangText = PCLRes.TXS_German
            });

            langList.Add(new LangSelection()
            {
                LangSelect = LangSelValue.ENGLISH,
                LangText = PCLRes.TXS_English
            });

            langList.Add(new LangSelection()
            {
                LangSelect = LangSelValue.RUSSIAN,
                LangText = PCLRes.TXS_Russian
            });

            
            langList.Add(new LangSelection()
            {
                LangSelect = LangSelValue.JAPANESE,
                LangText = PCLRes.TXS_Japanese
            });

            
            langList.Add(new LangSelection()
            {
                LangSelect = LangSelValue.CHINESE,
                LangText = PCLRes.TXS_Chinese
            });
            
            // Assigned only once complete, so bindings receive the full list in one notification.
            this.LangSelectionList = langList;
        }

        public List<LangSelection> LangSelectionList
        {
            get
            {
                return this.langSelectionList;
            }

            set
            {
                SetProperty(
                    ref this.langSelectionList,
                    value,
                    "LangSelectionList");
            }
        }

        public LangSelValue SelectedLanguage
        {
            get
            {
                return this.selectedLanguage;
            }

            set
            {
                SetProperty(
                    ref this.selectedLanguage,
                    value,
                    "SelectedLanguage");
            }
        }

        /// <summary>
        /// Pass-through to mainViewModel.DataPath; this class keeps no copy and raises no
        /// notification of its own.
        /// </summary>
        public string Path
        {
            get
            {
                return this.mainViewModel.DataPath;
            }

            set
            {
                this.mainViewModel.DataPath = value;
            }
        }

        /// <summary>
        /// Same pass-through pattern, for mainViewModel.WriteMemDump.
        /// </summary>
        public bool WriteDump
        {
            get
            {
                return this.mainViewModel.WriteMemDump;
            }

            set
            {
                this.mainViewModel.WriteMemDump = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }

            set
            {
                // Greyed mirrors the page's visibility and is set before the page's own change
                // notification.
                if (value == true)
                {
                    this.mainViewModel.Greyed = true;
                }
                else
                {
                    this.mainViewModel.Greyed = false;
                }

                SetProperty(
                    ref this.visible,
                    value,
                    "Visible");
            }
        }
        #endregion ViewModelCommands

        #region Commands
        private void Leave()
        {
            // Hiding clears Greyed first. If the start page is hidden, the main window stays
            // active. If the start page is still showing, Greyed is set again and Enabled forced
            // on, matching what the start page's Visible setter applies. Both branches enable
            // writing.
            this.Visible = false;
            if (this.mainViewModel.StartPage.Visible == false)
            {
                this.mainViewModel.Greyed = false;
                this.mainViewModel.EnableWrite = true;
            }
            else
            {
                this.mainViewModel.Greyed = true;
                this.mainViewModel.Enabled = true;
                this.mainViewModel.EnableWrite = true;
            }
        }

        /// <summary>
        /// Raises change notifications for Summary and SummaryLine so bound views re-read them.
        /// </summary>
        private void DataChanged()
        {
            this.RaisePropertyChanged("Summary");
            this.RaisePropertyChanged("SummaryLine");
        }
        #endregion Commands
        
    }//End of class SettingsViewModel

}
