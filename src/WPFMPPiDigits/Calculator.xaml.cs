/*
 * Calculates pi to the requested decimals and keeps the input, result and time in the shared
 * MainWindow.calculatorObj. A page created later shows the last calculation again. The work runs
 * through startThread, and the text boxes are set back on the UI thread.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace WPFMPPiDigits
{
    /// <summary>
    /// Interaction logic for Calculator.xaml
    /// </summary>
    public partial class Calculator : Page
    {
        public Calculator()
        {
            InitializeComponent();

            // These come from the shared object, so navigating away and back shows the last
            // calculation.
            TextBox_digits.Text = MainWindow.calculatorObj.storeTextBoxDigits;
            TextBox_result.Text = MainWindow.calculatorObj.storeDigits;
            TextBlock_time.Text = MainWindow.calculatorObj.storeTimeElapsed;
        }

        /// <summary>
        /// Calculates on a worker thread; the result is shown through BeginInvoke, since
        /// Window_Closing joins the worker on the UI thread.
        /// </summary>
        private void button_calculate_Click(object sender, RoutedEventArgs w)
        {
            int digits;
            // Rejects text that is not a whole number, as well as anything under 1.
            if (!int.TryParse(TextBox_digits.Text, out digits) || digits < 1)
            {
                ((MainWindow)Application.Current.MainWindow).TextBlock_status.Text = "Enter a whole number of decimals, 1 or more.";
                return;
            }

            CalculatorObj calculatorObj = MainWindow.calculatorObj;
            calculatorObj.storeTextBoxDigits = TextBox_digits.Text;
            calculatorObj.startThread(() =>
            {
                Stopwatch stopwatch = Stopwatch.StartNew();
                string pi = calculatorObj.calculatePi(digits);
                // A null result means the calculation was stopped, so the previous result and time
                // stay as they were.
                if (pi == null)
                {
                    return;
                }
                // Stored before the UI update, so a newly created page still shows it even if this
                // page is gone.
                calculatorObj.storeDigits = pi;
                calculatorObj.storeTimeElapsed = stopwatch.ElapsedMilliseconds + " ms";
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    TextBox_result.Text = calculatorObj.storeDigits;
                    TextBlock_time.Text = calculatorObj.storeTimeElapsed;
                }));
            });
        }
    }
}
