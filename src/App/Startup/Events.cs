/*
 * Defines event-argument types for startup, flag, geometry and probe events; only the flag and
 * bounds types carry data, in public fields that handlers read and write directly.
 */
using System;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;

namespace App.Startup {
    public class InitializationEventArgs : EventArgs
        { }
}    

namespace App.Flags {
    public class FlagEventArgs : EventArgs
    {
        public FlagEventArgs() { }
        
        /// <summary>
        /// Starts false, so handlers that leave it alone report the flag as unset.
        /// </summary>
        public bool Flag = false;

    }
}

namespace App.Geometry {
    public class BoundsEventArgs : EventArgs {
        public BoundsEventArgs() { }

        public BoundsEventArgs(Rectangle a) { this.Bounds = a; }

        public Rectangle Bounds;
    }
}


namespace App.Probes {
    public class ProbeEventArgs : EventArgs { }
}
