/*
 * Starts the WPF program: Main builds the application object, points its startup window at
 * MainWindow.xaml and runs the message loop until that window closes. Info exposes assembly
 * metadata through the Visual Basic application services.
 */
using System;
using System.Windows;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DWIN_DevTools
{
    public class Application : System.Windows.Application
    {
        internal Microsoft.VisualBasic.ApplicationServices.AssemblyInfo Info
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                // Builds a new AssemblyInfo on every read, describing the assembly that holds this
                // code.
                return new Microsoft.VisualBasic.ApplicationServices.AssemblyInfo(global::System.Reflection.Assembly.GetExecutingAssembly());
            }
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [global::System.STAThreadAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            var app = new Application();
            // Must come before Run, because Run opens whatever StartupUri names.
            app.InitializeComponent();
            app.Run();
        }
    }
}
