/*
 * Hosts the main window, which navigates between pages in a frame and animates a title label whose
 * text and logo brush follow the current page. The constructor creates the static helper objects
 * the pages share, disables input, starts the frame fade-in and navigates to Home. On Loaded it
 * writes a browser-emulation registry value, removes leftover result files and runs an 11 s label
 * fade; when that fade completes, the window is enabled again. Navigating to Calculator or
 * Benchmark, or calling the public fade methods, runs a 3 s label fade-out whose completion
 * handler swaps the logo and fades the label back in. Closing is refused until
 * loadingPageCompleted is set, and otherwise stops the calculator threads and deletes temporary
 * files.
 */
using System;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Windows.Documents;
using System.Linq.Expressions;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.ComponentModel;
using System.IO;

namespace WPFMPPiDigits
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static, so pages can read these through MainWindow without holding a window reference.
        /// </summary>
        public static String processorName;
        public static String ghz;
        /// <summary>
        /// Reset to null by every MainWindow constructor.
        /// </summary>
        public static String uriDestination;
        /// <summary>
        /// Shared static helpers that each MainWindow constructor replaces; Window_Closing calls
        /// into calculatorObj, so it must be non-null by then.
        /// </summary>
        protected internal static CalculatorObj calculatorObj;
        protected internal static BenchmarkObj benchmarkObj;
        protected internal static List<BenchmarkStore> benchmarkStores;
        protected internal static List<BenchmarkStore> bsComplete;
        /// <summary>
        /// A fresh empty list is assigned in each constructor.
        /// </summary>
        protected internal static List<String> reportNames;
        protected internal static Boolean createdWorkerOnPage;
        /// <summary>
        /// Starts false in the constructor; Window_Closing cancels every close request while it
        /// stays false.
        /// </summary>
        protected internal static Boolean loadingPageCompleted;
        protected internal static DataParser dataParser;
        /// <summary>
        /// Starts false; Window_Closing reads it to pick a branch, and both branches run the same
        /// cleanup.
        /// </summary>
        protected internal static Boolean testCompleted;



        /// <summary>
        /// Looked up from Frame_content's resources under "logo1" and installed as the label
        /// background by the calculator fade-out handler.
        /// </summary>
        protected internal ImageBrush calculatorLogo;

        /// <summary>
        /// Looked up under "logo2" and installed by the benchmark sequences.
        /// </summary>
        protected internal ImageBrush benchmarkLogo;

        /// <summary>
        /// Set to true only by frameTransitionInFromOut.
        /// </summary>
        public bool notFirstRun;

        protected internal DateTime deleteTime;

        /// <summary>
        /// The frameTransitionStory resource: Frame_content's 3 s fade from 0 to 1.
        /// </summary>
        protected internal Storyboard frameTransitionStory
        {
            // The resource is looked up by key on every access, and FindResource throws if the key
            // is absent.
            get { return (Storyboard)FindResource("frameTransitionStory"); }
        }

        /// <summary>
        /// Copies the static flag into the out parameter; the parameter has the same name as the
        /// field, hence the MainWindow qualifier.
        /// </summary>
        public static void getLoadingPageCompleted(out Boolean loadingPageCompleted)
        {
            loadingPageCompleted = MainWindow.loadingPageCompleted;
            
        }


        
        /// <summary>
        /// Returns the major number of the installed Internet Explorer read from HKLM, preferring
        /// svcVersion over Version. It returns 0 when the key or both values are missing, when the
        /// text has no '.' or ',', or when any exception occurs.
        /// </summary>
        public static int GetInternetExplorerMajorVersion()
        {
            int result;

            result = 0;

            try
            {
                RegistryKey key;

                key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer");

                if (key != null)
                {
                    object value = key.GetValue("svcVersion", null) ?? key.GetValue("Version", null);

                    if (value != null)
                    {
                        string version = value.ToString();
                        // Example: "11.0.9600" gives separator 2 and the prefix "11", so result
                        // becomes 11; a value with no separator, such as "11", leaves result at 0.
                        int separator = version.IndexOfAny(new char[] { '.', ',' });
                        if (separator != -1)
                        {
                            // If the prefix is not an integer, TryParse writes 0 into result.
                            int.TryParse(version.Substring(0, separator), out result);
                        }
                    }
                    // Close is skipped when an earlier call in the block throws; the empty catch
                    // then returns whatever result holds.
                    key.Close();
                }
            }
            catch { }

            return result;
        }


        /// <summary>
        /// Order matters here. InitializeComponent must create the named elements before
        /// frameTransitionIn and the FindResource calls use them, and the Navigated handler is
        /// attached before the first navigation so that it sees every later page.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            frameTransitionIn();

            // Static state is reset here, so constructing another MainWindow discards the flags
            // and helper objects of the previous one.
            uriDestination = default;
            testCompleted = default;
            loadingPageCompleted = default;
            // Both brushes come from Frame_content's resources; FindResource throws if either key
            // is missing.
            calculatorLogo = (ImageBrush)Frame_content.FindResource("logo1");

            benchmarkLogo = (ImageBrush)Frame_content.FindResource("logo2");

            
            notFirstRun = false;

            // Created before any page exists, because pages and Window_Closing reach these objects
            // through the static fields.
            calculatorObj = new CalculatorObj();
            benchmarkObj = new BenchmarkObj();
            dataParser = new DataParser();
            createdWorkerOnPage = false;

            


            reportNames = new List<string>();
            deleteTime = DateTime.Now;

            // Runs once the window has loaded, after the constructor has already started the
            // navigation to Home.
            Loaded += (o, w) =>
            {

                // Example: IE 11 gives 11, so the value written below is 11000; if detection
                // fails, ie is 0 and 0 is written.
                int ie = MainWindow.GetInternetExplorerMajorVersion();
                
                // OpenSubKey returns null when the key does not exist, and the null-conditional
                // Close handles that case.
                RegistryKey registrySubKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\InternetExplorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION", true);
                // Registry.SetValue creates the key when needed and stores ie*1000 as a DWORD
                // under the value name "localhost".
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", "localhost", (uint)(ie * 1000), RegistryValueKind.DWord);
                registrySubKey?.Close();

                

                // Removes files a previous session may have left in the working folder; each
                // delete is skipped when its file is absent.
                deleteFile("Destination.xaml");
                deleteFile("Results/process.txt");
                deleteDestination();
                deleteChunks();
                deleteHexLoad();

                // The Benchmark instance is created and then dropped, so only the effects of its
                // constructor remain.
                new Benchmark();

                // Fades Label_title from 1 to 0 over 11 s; the completion sets IsEnabled to true,
                // so the window accepts input only after this fade ends.
                windowFadeOut();
            };



            



            // Lets the user drag the window with a left-button press on any area that does not
            // handle the event itself.
            this.MouseLeftButtonDown += (o, w) => { if (w.ChangedButton == MouseButton.Left) this.DragMove(); };

            // Fires after each navigation. Home and any other page leave the title alone, while
            // Calculator and Benchmark restart the title animation.
            Frame_content.Navigated += (o, w) =>
            {
                // Same steps as runTitleFadeOutCalc: two storyboards are begun on Label_title's
                // Opacity, each fading it from 1 to 0 over 3 s.
                if (Frame_content.Content is Calculator)
                {
                    Label_title.Opacity = 0;
                    Label_title.Content = "AGM Pi Calculator";
                    // Label_title.Background must already hold a brush here; the fade-out
                    // completion handlers assign calculatorLogo or benchmarkLogo.
                    Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);

                   
                    
                    System.Windows.Media.Animation.Storyboard sbTitleFadeOut = new System.Windows.Media.Animation.Storyboard();
                    System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation
                        = new System.Windows.Media.Animation.DoubleAnimation();

                    sbTitleFadeOutAnimation.From = 1.0;
                    sbTitleFadeOutAnimation.To = 0.0;
                    sbTitleFadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));

                    sbTitleFadeOut.Children.Add(sbTitleFadeOutAnimation);
                    // Both fade-outs complete by switching to the calculator logo and text.
                    sbTitleFadeOutAnimation.Completed += new EventHandler(SbTitleFadeOutAnimation_Completed);

                    Storyboard.SetTargetProperty(sbTitleFadeOutAnimation, new PropertyPath(TextBlock.OpacityProperty));

                    Label_title.Opacity = 1;
                    sbTitleFadeOut.Begin(Label_title);



                    // Begun immediately after the first one, on the same element and property and
                    // with the same 3 s duration.
                    System.Windows.Media.Animation.Storyboard sbTitleFadeOut2 = new System.Windows.Media.Animation.Storyboard();
                    System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation2
                        = new System.Windows.Media.Animation.DoubleAnimation();

                    sbTitleFadeOutAnimation2.From = 1.0;
                    sbTitleFadeOutAnimation2.To = 0.0;
                    sbTitleFadeOutAnimation2.Duration = new Duration(TimeSpan.FromSeconds(3));

                    sbTitleFadeOut2.Children.Add(sbTitleFadeOutAnimation2);
                    sbTitleFadeOutAnimation2.Completed += new EventHandler(SbTitleFadeOutAnimation_Completed);

                    Storyboard.SetTargetProperty(sbTitleFadeOutAnimation2, new PropertyPath(TextBlock.OpacityProperty));
                    sbTitleFadeOut2.Begin(Label_title);


                }

                // Same sequence for the benchmark page, except that the first fade's completion
                // goes to the calculator handler and the second's goes to
                // SbTitleFadeOutAnimation2_Completed.
                if (Frame_content.Content is Benchmark)
                {
                    Label_title.Opacity = 0;
                    Label_title.Content = "AGM Pi Benchmark";

                    Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);

                    System.Windows.Media.Animation.Storyboard sbTitleFadeOut = new System.Windows.Media.Animation.Storyboard();
                    System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation
                        = new System.Windows.Media.Animation.DoubleAnimation();

                    sbTitleFadeOutAnimation.From = 1.0;
                    sbTitleFadeOutAnimation.To = 0.0;
                    sbTitleFadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));

                    sbTitleFadeOut.Children.Add(sbTitleFadeOutAnimation);
                    sbTitleFadeOutAnimation.Completed += new EventHandler(SbTitleFadeOutAnimation_Completed);

                    Storyboard.SetTargetProperty(sbTitleFadeOutAnimation, new PropertyPath(TextBlock.OpacityProperty));

                    Label_title.Opacity = 1;
                    sbTitleFadeOut.Begin(Label_title);



                    System.Windows.Media.Animation.Storyboard sbTitleFadeOut2 = new System.Windows.Media.Animation.Storyboard();
                    System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation2
                        = new System.Windows.Media.Animation.DoubleAnimation();

                    sbTitleFadeOutAnimation2.From = 1.0;
                    sbTitleFadeOutAnimation2.To = 0.0;
                    sbTitleFadeOutAnimation2.Duration = new Duration(TimeSpan.FromSeconds(3));

                    sbTitleFadeOut2.Children.Add(sbTitleFadeOutAnimation2);
                    sbTitleFadeOutAnimation2.Completed += new EventHandler(SbTitleFadeOutAnimation2_Completed);

                    Storyboard.SetTargetProperty(sbTitleFadeOutAnimation2, new PropertyPath(TextBlock.OpacityProperty));
                    sbTitleFadeOut2.Begin(Label_title);


                }
            };

            // Initial page. Navigated ignores Home, so the title keeps the text set by
            // frameTransitionInAnimationCompleted.
            Frame_content.NavigationService.Navigate(new Home());

            
        }

        /// <summary>
        /// Subscribed to frameTransitionStory.Completed by both transition-in methods; it always
        /// shows the calculator title, whatever page is loaded.
        /// </summary>
        private void frameTransitionInAnimationCompleted(object sender, EventArgs e)
        {
            Label_title.Opacity = 1;

            Label_title.Content = "AGM Pi Calculator";

            
        }
        /// <summary>
        /// Public entry point for the calculator title sequence; after 3 s both fades end in
        /// SbTitleFadeOutAnimation_Completed.
        /// </summary>
        public void runTitleFadeOutCalc()
        {
            Label_title.Opacity = 0;
            Label_title.Content = "AGM Pi Calculator";

            Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);

            System.Windows.Media.Animation.Storyboard sbTitleFadeOut = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation
                = new System.Windows.Media.Animation.DoubleAnimation();

            sbTitleFadeOutAnimation.From = 1.0;
            sbTitleFadeOutAnimation.To = 0.0;
            sbTitleFadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));

            sbTitleFadeOut.Children.Add(sbTitleFadeOutAnimation);
            sbTitleFadeOutAnimation.Completed += new EventHandler(SbTitleFadeOutAnimation_Completed);

            Storyboard.SetTargetProperty(sbTitleFadeOutAnimation, new PropertyPath(TextBlock.OpacityProperty));

            Label_title.Opacity = 1;
            sbTitleFadeOut.Begin(Label_title);



            System.Windows.Media.Animation.Storyboard sbTitleFadeOut2 = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation2
                = new System.Windows.Media.Animation.DoubleAnimation();

            sbTitleFadeOutAnimation2.From = 1.0;
            sbTitleFadeOutAnimation2.To = 0.0;
            sbTitleFadeOutAnimation2.Duration = new Duration(TimeSpan.FromSeconds(3));

            sbTitleFadeOut2.Children.Add(sbTitleFadeOutAnimation2);
            sbTitleFadeOutAnimation2.Completed += new EventHandler(SbTitleFadeOutAnimation_Completed);

            Storyboard.SetTargetProperty(sbTitleFadeOutAnimation2, new PropertyPath(TextBlock.OpacityProperty));
            sbTitleFadeOut2.Begin(Label_title);
        }



        /// <summary>
        /// Runs when a calculator fade-out ends. It installs calculatorLogo on the label with brush
        /// opacity 0, restores backHex to 1 and titleBackground to 0.15, then fades the label from
        /// 0 to 1 over 3 s. Two storyboards complete here, so it can run more than once per
        /// navigation.
        /// </summary>
        private void SbTitleFadeOutAnimation_Completed(object sender, EventArgs e)
        {

            backHex.Opacity = 0;

            titleBackground.Opacity = 0;

            titleBackground.SetValue(ImageBrush.OpacityProperty, (double)0);

            Label_title.Opacity = 0;
            Label_title.Content = "AGM Pi Calculator";

            Label_title.Background = calculatorLogo;

            Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);

            backHex.Opacity = 1;

            titleBackground.Opacity = 0.15;

            titleBackground.SetValue(ImageBrush.OpacityProperty, 0.15);

            System.Windows.Media.Animation.Storyboard sbTitleFadeInFromOut = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.DoubleAnimation sbTitleFadeInAnimationFromOut
                = new System.Windows.Media.Animation.DoubleAnimation();

            sbTitleFadeInAnimationFromOut.From = 0.0;
            sbTitleFadeInAnimationFromOut.To = 1.0;
            sbTitleFadeInAnimationFromOut.Duration = new Duration(TimeSpan.FromSeconds(3));

            sbTitleFadeInFromOut.Children.Add(sbTitleFadeInAnimationFromOut);
            sbTitleFadeInAnimationFromOut.Completed += new EventHandler(SbTitleFadeInFromOutAnimation_Completed);

            // Image.OpacityProperty is the inherited UIElement.OpacityProperty, so this animates
            // the label's own Opacity, the same property the fade-outs target.
            Storyboard.SetTargetProperty(sbTitleFadeInAnimationFromOut, new PropertyPath(Image.OpacityProperty));

            Label_title.Opacity = 0;
            // Begin replaces any animation still running on the label's Opacity, and From=0 makes
            // the fade-in always start from transparent.
            sbTitleFadeInFromOut.Begin(Label_title);
        }

        /// <summary>
        /// Shows benchmarkLogo and fades the label out over 3 s; its completion leads into the
        /// benchmark fade-in.
        /// </summary>
        public void runBenchmarkLogoFadeOut()
        {
            
            // The brush is assigned before the fade starts, so the benchmark logo is already in
            // place while the label fades out.
            Label_title.Background = benchmarkLogo;
            Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);


            System.Windows.Media.Animation.Storyboard sbTitleFadeOut = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.DoubleAnimation sbTitleFadeOutAnimation
                = new System.Windows.Media.Animation.DoubleAnimation();

            sbTitleFadeOutAnimation.From = 1.0;
            sbTitleFadeOutAnimation.To = 0.0;
            sbTitleFadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));

            sbTitleFadeOut.Children.Add(sbTitleFadeOutAnimation);
            // Only one storyboard is begun here, so the benchmark completion handler runs once per
            // call.
            sbTitleFadeOutAnimation.Completed += new EventHandler(SbTitleFadeOutAnimation2_Completed);

            Storyboard.SetTargetProperty(sbTitleFadeOutAnimation, new PropertyPath(TextBlock.OpacityProperty));

            Label_title.Opacity = 1;
            sbTitleFadeOut.Begin(Label_title);
        }

        /// <summary>
        /// Same sequence as the calculator version, but with benchmarkLogo and the benchmark text.
        /// </summary>
        private void SbTitleFadeOutAnimation2_Completed(object sender, EventArgs e)
        {
            backHex.Opacity = 0;

            titleBackground.Opacity = 0;

            titleBackground.SetValue(ImageBrush.OpacityProperty, (double)0);

            Label_title.Opacity = 0;
            Label_title.Content = "AGM Pi Benchmark";

            // After this handler the label's Background is benchmarkLogo; any later calculator
            // sequence swaps it back to calculatorLogo.
            Label_title.Background = benchmarkLogo;

            Label_title.Background.SetValue(ImageBrush.OpacityProperty, (double)0);

            backHex.Opacity = 1;

            titleBackground.Opacity = 0.15;

            titleBackground.SetValue(ImageBrush.OpacityProperty, 0.15);

            System.Windows.Media.Animation.Storyboard sbTitleFadeInFromOut = new System.Windows.Media.Animation.Storyboard();
            System.Windows.Media.Animation.DoubleAnimation sbTitleFadeInAnimationFromOut
                = new System.Windows.Media.Animation.DoubleAnimation();

            sbTitleFadeInAnimationFromOut.From = 0.0;
            sbTitleFadeInAnimationFromOut.To = 1.0;
            sbTitleFadeInAnimationFromOut.Duration = new Duration(TimeSpan.FromSeconds(3));

            sbTitleFadeInFromOut.Children.Add(sbTitleFadeInAnimationFromOut);
            // Ends in the same empty handler as the calculator fade-in, so nothing follows the 3 s
            // fade.
            sbTitleFadeInAnimationFromOut.Completed += new EventHandler(SbTitleFadeInFromOutAnimation_Completed);

            Storyboard.SetTargetProperty(sbTitleFadeInAnimationFromOut, new PropertyPath(Image.OpacityProperty));

            Label_title.Opacity = 0;
            sbTitleFadeInFromOut.Begin(Label_title);
        }

        /// <summary>
        /// Completion target for both fade-ins. The animation's default HoldEnd fill keeps the
        /// label at opacity 1 afterwards.
        /// </summary>
        private void SbTitleFadeInFromOutAnimation_Completed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disables the whole window and starts frameTransitionStory. Input is turned back on in
        /// Window_Fade_Out_Completed, not by any of the fade-in completions.
        /// </summary>
        protected internal void frameTransitionIn()
        {
            // Input stays off from here until Window_Fade_Out_Completed; Frame_content starts at
            // opacity 0.
            this.IsEnabled = false;
            Frame_content.Opacity = 0;

            Label_title.Visibility = Visibility.Visible;
            Label_title.Opacity = 0;
            // Starts a 7 s fade of Label_title from 0 to 1, ending in Fade_In_Completed.
            windowFadeIn();
            
            DoubleAnimation fadeInAnimation = new DoubleAnimation();

            fadeInAnimation.From = 0.0;
            fadeInAnimation.To = 1.0;
            fadeInAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));
            fadeInAnimation.Completed += new EventHandler(Fade_In_Completed);

            fadeInAnimation.FillBehavior = FillBehavior.HoldEnd;
            
            // Each call adds another subscription, so after repeated transitions
            // frameTransitionInAnimationCompleted runs once per subscription, each time setting
            // the same opacity and text.
            frameTransitionStory.Completed += frameTransitionInAnimationCompleted;
            
            Storyboard.SetTargetName(fadeInAnimation, "Frame_content");
            Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Frame.OpacityProperty));
            
            Frame_content.Visibility = Visibility.Visible;

            frameTransitionStory.Begin();
        }
        /// <summary>
        /// Fades Frame_content from 1 to 0 over 3 s with BeginAnimation on the frame itself.
        /// Completion runs Fade_Out_Completed, which collapses the frame and starts the 11 s label
        /// fade.
        /// </summary>
        protected internal void frameTransitionOut()
        {
            
            Frame_content.Opacity = 1;
            
            Frame_content.Visibility = Visibility.Visible;
           
            DoubleAnimation fadeOutAnimation = new DoubleAnimation();

            fadeOutAnimation.From = 1.0;
            fadeOutAnimation.To = 0.0;
            fadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(3));
            fadeOutAnimation.Completed += new EventHandler(Fade_Out_Completed);
            fadeOutAnimation.FillBehavior = FillBehavior.HoldEnd;
            
            Storyboard.SetTarget(fadeOutAnimation, Frame_content);

            Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Frame.OpacityProperty));
            Frame_content.BeginAnimation(Frame.OpacityProperty, fadeOutAnimation);
        }
        /// <summary>
        /// Runs after the frame has faded out: collapses the frame, starts the 11 s label fade that
        /// re-enables input, then adjusts the layout to the current content.
        /// </summary>
        private void Fade_Out_Completed(object sender, EventArgs e)
        {
            Frame_content.Visibility = Visibility.Collapsed;
            Frame_content.Opacity = 1;
            windowFadeOut();

            

            Label_title.Opacity = 0;

            // With no page in the frame, the hex images and buttons get fixed sizes and Export
            // shrinks to 0 by 0, which hides it while its Visibility is unchanged.
            if (Frame_content.Content == null)
            {
                AGMHex.Height = 175;
                AGMHex.Width = 125;

                backHex.Height = 174.263;
                backHex.Width = 126.675;

                AGMCalc.Width = 96.908;
                AGMCalc.Height = 96.908;

                AGMBench.Width = 96.908;
                AGMBench.Height = 96.908;

                Export.Height = 0;
                Export.Width = 0;
                
            }

            // While the Calculator page is in the frame, the title text becomes "AGM Calculator".
            if (Frame_content.Content is Calculator)
            {
                

                Label_title.Content = "AGM Calculator";


                Label_title.Opacity = 1;
            }
        }
        /// <summary>
        /// Completion target of windowFadeIn's 7 s label fade; sets both the frame and the label to
        /// full opacity.
        /// </summary>
        private void Fade_In_Completed(object sender, EventArgs e)
        {
            Frame_content.Opacity = 1;
            Label_title.Opacity = 1;
        }

        /// <summary>
        /// Transition used on later runs: marks notFirstRun, disables input, makes the frame and
        /// label transparent, and plays frameTransitionStory. Begin is called at the start and
        /// again at the end; the second Begin on the same storyboard restarts it, so the fade runs
        /// from that point.
        /// </summary>
        protected internal void frameTransitionInFromOut()
        {
            runFadeInStoryBoard();
            
            notFirstRun = true;
            this.IsEnabled = false;
            Frame_content.Opacity = 0;
            
            Label_title.Visibility = Visibility.Visible;
            Label_title.Opacity = 0;

            windowFadeIn();

            
            // Registers the shared storyboard resource under a name in Frame_content's name scope.
            Frame_content.RegisterName("frameTransitionStory4", frameTransitionStory);
            frameTransitionStory.Completed += frameTransitionInAnimationCompleted;

            runFadeInStoryBoard();
        }


        /// <summary>
        /// Fades Label_title from 1 to 0 over 11 s, then Window_Fade_Out_Completed re-enables the
        /// window. It is called on Loaded and from Fade_Out_Completed, which are the two paths that
        /// lead back to an enabled window.
        /// </summary>
        protected internal void windowFadeOut()
        {
            Storyboard sb = new Storyboard();
            DoubleAnimation fadeOutAnimation = new DoubleAnimation();
            fadeOutAnimation.From = 1;
            fadeOutAnimation.To = 0.0;
            fadeOutAnimation.Duration = new Duration(TimeSpan.FromSeconds(11));
            fadeOutAnimation.Completed += new EventHandler(Window_Fade_Out_Completed);

            sb.Children.Add(fadeOutAnimation);
            Storyboard.SetTarget(fadeOutAnimation, Label_title);
            Storyboard.SetTargetProperty(fadeOutAnimation, new PropertyPath(Label.OpacityProperty));

            sb.Begin();
        }

        /// <summary>
        /// The only place in this code that sets IsEnabled back to true.
        /// </summary>
        private void Window_Fade_Out_Completed(object sender, EventArgs e)
        {
            this.IsEnabled = true;
            Label_title.Opacity = 1;

        }

        /// <summary>
        /// Fades Label_title from 0 to 1 over 7 s and is started by both transition-in methods. A
        /// later windowFadeOut on the same property replaces it and starts again from 1.
        /// </summary>
        protected internal void windowFadeIn()
        {

            Storyboard sb = new Storyboard();
            DoubleAnimation fadeInAnimation = new DoubleAnimation();

            fadeInAnimation.From = 0.0;
            fadeInAnimation.To = 1.0;
            fadeInAnimation.Duration = new Duration(TimeSpan.FromSeconds(7));

            fadeInAnimation.Completed += new EventHandler(Fade_In_Completed);

            sb.Children.Add(fadeInAnimation);
            Storyboard.SetTarget(fadeInAnimation, Label_title);
            Storyboard.SetTargetProperty(fadeInAnimation, new PropertyPath(Label.OpacityProperty));

            sb.Begin();
        }




        /// <summary>
        /// Restarts the frameTransitionStory resource from its beginning.
        /// </summary>
        protected internal void runFadeInStoryBoard()
        {
            frameTransitionStory.Begin();
        }



        

        /// <summary>
        /// Cancels the close while loadingPageCompleted is false, so neither button_close nor the
        /// menu can close the window until that flag is set. Otherwise it stops and continues the
        /// calculator threads, saves with false, and deletes calculator and result files. It then
        /// lets BenchmarkLoader process and clean its temp files while NoUnloadDisable is held
        /// true.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs w)
        {
            if (!loadingPageCompleted)
            {
                w.Cancel = true;
                return;
            }
            if (testCompleted)
            {
                calculatorObj.stopThreads();
                calculatorObj.continueThreads();
                calculatorObj.savePiDigitSizeAndLastOpen(false);
                calculatorObj.deleteFiles();
                deleteFile("Destination.xaml");
                deleteDestination();
                deleteChunks();
                deleteHexLoad();
                deleteSaveFiles();
                BenchmarkLoader.NoUnloadDisable = true;
                BenchmarkLoader.processTempFiles();
                BenchmarkLoader.cleanUpTempFiles();
                BenchmarkLoader.NoUnloadDisable = false;




                return;
            }
            calculatorObj.stopThreads();
            calculatorObj.continueThreads();
            calculatorObj.savePiDigitSizeAndLastOpen(false);
            calculatorObj.deleteFiles();
            deleteFile("Destination.xaml");
            deleteDestination();
            deleteChunks();
            deleteHexLoad();
            deleteSaveFiles();
            BenchmarkLoader.NoUnloadDisable = true;
            BenchmarkLoader.processTempFiles();
            BenchmarkLoader.cleanUpTempFiles();
            BenchmarkLoader.NoUnloadDisable = false;

        }

        private void button_close_Click(object sender, RoutedEventArgs w)
        {
            this.Close();
        }

        private void button_minimize_Click(object sender, RoutedEventArgs w)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Deletes Results/save.txt once more after the window has closed.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            deleteSaveFiles();
        }

        /// <summary>
        /// Builds a new Benchmark page, separate from the one shown in the frame, and asks it to
        /// export the log.
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs w)
        {
            new Benchmark().exportBenchmarkLog();

        }

        /// <summary>
        /// Each navigation builds a new page and fires the Navigated handler, which restarts the
        /// title animation for Calculator and Benchmark.
        /// </summary>
        private void gotoCalculator_Click(object sender, RoutedEventArgs w)
        {
            Frame_content.NavigationService.Navigate(new Calculator());
        }

        private void gotoBenchmark_Click(object sender, RoutedEventArgs w)
        {
            Frame_content.NavigationService.Navigate(new Benchmark());
        }

        private void AppExit_Click(object sender, RoutedEventArgs w)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes a file, relative to the working folder, when it exists.
        /// </summary>
        protected internal void deleteFile(string fileName)
        {
            // File.Exists returns false for null, empty or invalid paths, so those never reach
            // Delete; Delete can still throw if the file is locked or access is denied.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Each of these helpers removes one fixed file under Results through deleteFile.
        /// </summary>
        protected internal void deleteDestination()
        {
            deleteFile("Results/destination.txt");
        }

        protected internal void deleteChunks()
        {
            deleteFile("Results/chunks.txt");
        }

        protected internal void deleteHexLoad()
        {
            deleteFile("Results/hexload.txt");
        }

        protected internal void deleteSaveFiles()
        {
            deleteFile("Results/save.txt");
        }

        /// <summary>
        /// Shows a modeless DraggableWindow of 512 by 256 holding fixed text. Show returns at once,
        /// so repeated clicks can open several copies.
        /// </summary>
        private void Menuitem_About_Click(object sender, RoutedEventArgs w)
        {
            DraggableWindow draggableWindow = new DraggableWindow();

            draggableWindow.Width = 512;
            draggableWindow.Height = 256;

            draggableWindow.Content = "" +
"The AGM Pi Calculator is a Work in Progress.   \r\n" +
" It is not currently a final, complete product.                          \r\n" +
"                                                                         \r\n" +
" This product's source code is currently available to study on GitHub.   \r\n" +
" Feel free to view it.                                                   \r\n" +
"                                                                         \r\n" +
"                                                                         \r\n" +
" This product is distributed with an Scalable MIT licence                \r\n" +
" that is granted the work or any derivative from the be available        \r\n" +
" for you and any other involved other than the GitHub repo owner free   \r\n" +
" of charge for examination or use for the next 20 years from initial     \r\n" +
" release.                                                                \r\n" +
"                                                                         \r\n" +
" It is the hope of the author that you appreciate the hardwork and       \r\n" +
" mathematical knowledge gathered together to make such a project as      \r\n" +
" this enjoyable, useful, informative and pleasing to study and use       \r\n" +
"                                                                         \r\n" +
"Best Regards;                                                            \r\n";
            // Mouse wheel events on that window only write the mouse device's description to the
            // console.
            draggableWindow.MouseWheel += (o, w2) =>
            {
                Console.WriteLine(w2.MouseDevice.ToString());
                return;

            };

            draggableWindow.Title = "Warning!";
            draggableWindow.Show();

        }

        
            
    } // MainWindow
}
