/*
 * Modal prompt that asks for one line of text and returns it, or String.Empty when the user does
 * not confirm. Every text change reruns the validators; any failure shows its message and disables
 * OK, which also blocks confirming with Enter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace nortenia.Editor.Configuration.formWpf
{
    /// <summary>
    /// Interaction logic for InputBox.xaml
    /// </summary>
    public partial class InputBox
    {
        private List<InputBoxValidator> DelegateValidator = new List<InputBoxValidator>();
        /// <summary>
        /// Set only by OK or Enter; a confirmed empty text and a cancelled dialog both return
        /// String.Empty.
        /// </summary>
        private bool Retour;

        private InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validators are checked in the order given; with none given, any text can be confirmed.
        /// </summary>
        public static string ShowDialog(string messageBoxText, string caption, string defaultValue, params InputBoxValidator[] validators)
        {
            var inputbox = new InputBox { Title = caption };
            foreach (var val in validators) inputbox.DelegateValidator.Add(val);
            inputbox.label1.Content = messageBoxText;
            inputbox.textBox1.Text = defaultValue;
            inputbox.ShowDialog();
            if (inputbox.Retour == true)
                return inputbox.textBox1.Text;
            else return String.Empty;
        }

        public static string ShowDialog(string messageBoxText, string caption, string defaultValue, Func<string, bool> validator, string errorMessage)
        {
            var inputbox = new InputBox{Title = caption };
            inputbox.DelegateValidator.Add(new InputBoxValidator(validator,errorMessage));
            inputbox.label1.Content = messageBoxText;
            inputbox.textBox1.Text = defaultValue;
            inputbox.ShowDialog();
            if (inputbox.Retour == true)
                return inputbox.textBox1.Text;
            else return String.Empty;
        }

        public static string ShowDialog(string messageBoxText, string caption, string defaultValue)
        {
            // An empty pattern matches every string, so this overload accepts any input.
            return InputBox.ShowDialog(messageBoxText, caption, defaultValue,String.Empty,String.Empty);
        }

        public static string ShowDialog(string messageBoxText, string caption, string defaultValue, string RegExMatchValidator,string errorMessage)
        {
            // IsMatch is not anchored, so the pattern may match anywhere in the text: with the
            // pattern \d, the text a1 is accepted.
            return InputBox.ShowDialog(messageBoxText,caption,defaultValue,c => System.Text.RegularExpressions.Regex.IsMatch(c,RegExMatchValidator) ,errorMessage);            
        }

        private void textBox1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The error state is cleared first, so text that now passes hides the earlier message.
            label2.Visibility = ImgError.Visibility = System.Windows.Visibility.Hidden;
            button1.IsEnabled = true;
            // Every validator runs even after one fails, so the message shown is that of the last
            // failing validator, and OK stays enabled only if all of them pass.
            foreach (var item in DelegateValidator)
            {
                var valid = item.DelegateValidator(textBox1.Text);
                if (!valid)
                {

                    label2.Visibility = ImgError.Visibility = System.Windows.Visibility.Visible;
                    button1.IsEnabled = false;
                    label2.Content = item.MessageError;
                }
            }
        }

        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Retour = true;
            Close();
        }

        private void button2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void textBox1_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return)
            {
                // Enter confirms only while OK is enabled, so the keyboard path is held to the
                // same validators.
                if (!button1.IsEnabled)
                    return;
                Retour = true;
                Close();
            }
        }
    }
}
