// The stand-in Outlook program (not Outlook): loads the add-in by its ProgId and plays the host.
using System;

namespace OutlookHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
