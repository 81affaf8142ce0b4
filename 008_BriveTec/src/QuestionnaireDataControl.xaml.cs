/*
 * Code-behind for editing one questionnaire, which is the DataContext as `Questionnarie_Ex`. One
 * save button saves only the questionnaire data. The other also creates answers: it checks that
 * the answer count is 0–10, then saves the data, and only if that succeeds does it chain to answer
 * creation. Each background call sets a busy flag on the questionnaire while it runs and clears it
 * in finally. The two language combo boxes undo any selection that would put the same language in
 * both.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BririLor;

namespace BriveTec
{
    public partial class QuestionnaireDataControl : UserControl
    {
        Questionnarie_Ex Questionnarie
        {
            get { return this.DataContext as Questionnarie_Ex; }
        }

        /// <summary>
        /// Dependency property, so a Workspace can be bound from XAML. It is registered without
        /// metadata, so it defaults to null.
        /// </summary>
        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("Space", typeof(Workspace), typeof(QuestionnaireDataControl));

        public QuestionnaireDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Either check can block the save. The range is inclusive: 0 and 10 pass, while 11 or -1
        /// show the range warning. A first language must be chosen and its question must be
        /// non-blank after trimming.
        /// </summary>
        private void SaveFirstAnswersBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Questionnarie._NumOfAnswers >= 0 && Questionnarie._NumOfAnswers <= 10)
            {
                if (Questionnarie._SelectedFirstLanguage != null && Questionnarie._FirstLanguageQuestion != null && Questionnarie._FirstLanguageQuestion.Trim() != "")
                {
                    SaveQuestDataAsync(Questionnarie, true);
                }
                else
                {
                    MessageBox.Show("Please fill first Language data and try again", "Warning", MessageBoxButton.OK);
                }
            }
            else
            {
                MessageBox.Show("The valid range of number for answers is 0 - 10", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Reached only from `SaveQuestDataAsync` after a successful save. `CreateAnswers` runs in
        /// the background. On success both answer lists are set to null and change notifications
        /// are raised so bindings re-read them.
        /// </summary>
        public async void SaveFirstAnswersAsync(Questionnarie_Ex q)
        {
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() => { return q.CreateAnswers(); });
            q._SavingFirstAnswers = true;
            try
            {
                var res = await t;
                if (!res)
                {
                    q._SavingFirstAnswers = false;
                    MessageBox.Show("Answers not created. Try again", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    q._FirstLanguageAnswers = null;
                    q._SecondLanguageAnswers = null;
                    q.SendPropertyChanged("_FirstLanguageAnswers");
                    q.SendPropertyChanged("_SecondLanguageAnswers");
                }
            }
            finally
            {
                q._SavingFirstAnswers = false;
            }
        }

        private void SaveQuestDataBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Questionnarie._SelectedFirstLanguage != null && Questionnarie._FirstLanguageQuestion != null && Questionnarie._FirstLanguageQuestion.Trim() != "")
            {
                SaveQuestDataAsync(Questionnarie, false);
            }
            else
            {
                MessageBox.Show("Please fill first Language data and Try again", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// `fromAnswers` is true only from the save-and-answers button. On success both answer
        /// lists are reset and their change is announced in either case.
        /// </summary>
        public async void SaveQuestDataAsync(Questionnarie_Ex q,bool fromAnswers)
        {
            var t = System.Threading.Tasks.Task<Boolean>.Factory.StartNew(() => { return q.SaveQuestData(); });
            q._SavingQuestData = true;
            try
            {
                var res = await t;
                if (!res)
                {
                    q._SavingQuestData = false;
                    MessageBox.Show("Save questionnaire failed. Try again", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    q._FirstLanguageAnswers = null;
                    q._SecondLanguageAnswers = null;
                    q.SendPropertyChanged("_FirstLanguageAnswers");
                    q.SendPropertyChanged("_SecondLanguageAnswers");
                    // Answers are created only after the questionnaire data has saved. A failed
                    // save never reaches answer creation.
                    if(fromAnswers)
                    {
                        SaveFirstAnswersAsync(q);
                    }
                }
            }
            finally
            {
                q._SavingQuestData = false;
            }
        }

        private void CancelChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            CancelChangesAsync(Questionnarie);
        }

        /// <summary>
        /// `RevertChanges` runs in the background. Only a failure is reported; success needs no
        /// action here.
        /// </summary>
        public async void CancelChangesAsync(Questionnarie_Ex q)
        {
            var t = System.Threading.Tasks.Task<Boolean>.Factory.StartNew(() => { return q.RevertChanges(); });
            q._RevertingChanges = true;
            try
            {
                var res = await t;
                if (!res)
                {
                    q._RevertingChanges = false;
                    MessageBox.Show("Cancel changes failed. Try again", "Warning", MessageBoxButton.OK);
                }
                else
                {
                }
            }
            finally
            {
                q._RevertingChanges = false;
            }
        }

        /// <summary>
        /// If the newly chosen first language has the same `_ID` as the second language, the first
        /// selection is put back to its previous value, or null if none. Example: the second
        /// language has ID 3 and the first has ID 1. Picking ID 3 in the first combo sets it back
        /// to ID 1 and shows a message.
        /// </summary>
        private void FirstLanguageCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                if (Questionnarie._SelectedSecondLanguage != null && Questionnarie._SelectedSecondLanguage._ID == (e.AddedItems[0] as Language_Ex)._ID)
                {
                    if (e.RemovedItems.Count > 0)
                    {
                        Questionnarie._SelectedFirstLanguage = e.RemovedItems[0] as Language_Ex;
                    }
                    else
                    {
                        Questionnarie._SelectedFirstLanguage = null;
                    }
                    MessageBox.Show("Language " + (e.AddedItems[0] as Language_Ex)._Name + " is already selected as Second language.", "Select Language", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }


        /// <summary>
        /// Mirror of the first-language check: a second language equal to the first is undone to
        /// the previous item or null.
        /// </summary>
        private void SecondLanguageCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                if (Questionnarie._SelectedFirstLanguage != null && Questionnarie._SelectedFirstLanguage._ID == (e.AddedItems[0] as Language_Ex)._ID)
                {
                    if (e.RemovedItems.Count > 0)
                    {
                        Questionnarie._SelectedSecondLanguage = e.RemovedItems[0] as Language_Ex;
                    }
                    else
                    {
                        Questionnarie._SelectedSecondLanguage = null;
                    }
                    MessageBox.Show("Language " + (e.AddedItems[0] as Language_Ex)._Name + " is already selected as First language.", "Select Language", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
    }
}
