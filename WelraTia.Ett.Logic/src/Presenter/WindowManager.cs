using System.Collections.Generic;
using System.Windows.Forms;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Keeps the list of the open dialog windows; each dialog form adds itself when shown and
    /// removes itself when closed.
    /// </summary>
    public class WindowManager
    {
        private static WindowManager m_Instance = null;
        private List<Form> m_Windows = new List<Form>();

        public static WindowManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new WindowManager();
                }
                return m_Instance;
            }
        }

        public void AddWindow(Form window)
        {
            if (!m_Windows.Contains(window))
            {
                m_Windows.Add(window);
            }
        }

        public void RemoveWindow(Form window)
        {
            m_Windows.Remove(window);
        }
    }
}
