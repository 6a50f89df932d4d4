using System;

namespace Global
{
    public class Environment
    {
        private static readonly Environment m_instance = new Environment();

        public static Environment Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Folder that holds the user's data, ending with the directory separator.
        /// </summary>
        public string userdataFolderPath = AppContext.BaseDirectory;

        private Environment()
        {
        }
    }
}
