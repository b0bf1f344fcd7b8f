/*
 * Relays a source path, destination path and file list from a caller to any handlers subscribed to
 * OnTrance; deriving from MarshalByRefObject lets callers in another application domain reach it
 * through a proxy. Calling DataTrance wraps the three values in a ClassFileInfoEventArg and
 * invokes the handlers, and does nothing when none are subscribed.
 */
using System;
using System.Collections.Generic;

namespace RemoteTranceObject
{
    public class ClassFileInfo : MarshalByRefObject
    {
        public delegate void CallEventHandler(ClassFileInfoEventArg e);

        public class ClassFileInfoEventArg : EventArgs
        {
            private string m_sSourceFilePath = "";
            private string m_sDestFilePath = "";
            private List<string> m_fileList;

            public string SourceFilePath
            {
                get { return m_sSourceFilePath; }
                set { m_sSourceFilePath = value; }
            }

            public string DestFilePath
            {
                get { return m_sDestFilePath; }
                set { m_sDestFilePath = value; }
            }

            public List<string> FileList
            {
                get { return m_fileList; }
                set { m_fileList = value; }
            }
            public ClassFileInfoEventArg(string sourceFilePath, string destFilePath, List<string> fileList)
            {
                m_sSourceFilePath = sourceFilePath;
                m_sDestFilePath = destFilePath;
                m_fileList = fileList;
            }
        }
        /// <summary>
        /// Backing delegate that the explicit OnTrance accessors add handlers to and remove them
        /// from.
        /// </summary>
        private CallEventHandler _CallEvent;

        public event CallEventHandler OnTrance
        {
            add { _CallEvent += value; }
            remove { _CallEvent -= value; }
        }

        public void DataTrance(string sourceFilePath, string destFilePath, List<string> fileList)
        {
            // Copying to a local first means a handler removed after the null check cannot make
            // the invocation hit null.
            CallEventHandler callEvent = _CallEvent;
            if (callEvent != null)
            {
                // A new argument object is built per call and stores the list reference as given,
                // not a copy.
                callEvent(new ClassFileInfoEventArg(sourceFilePath, destFilePath, fileList));
            }
        }
    }
}
