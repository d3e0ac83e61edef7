namespace DWIN_DevTools.My
{
    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal static class MyProject
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            [global::System.ThreadStaticAttribute()]
            private static T m_ThreadStaticValue;
            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHiddenAttribute()]
                get
                {
                    if (global::DWIN_DevTools.My.MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue == null)
                    {
                        global::DWIN_DevTools.My.MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue = new T();
                    }

                    return global::DWIN_DevTools.My.MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue;
                }
            }
        }
    }
}
