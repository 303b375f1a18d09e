using System.Windows.Controls;

namespace Manufacturing
{
    /// <summary>
    /// A straight pipe section; connectorpipe holds one as connectorStandardPipe.
    /// </summary>
    public partial class StandardPipe : UserControl
    {
        public StandardPipe()
        {
            InitializeComponent();
        }
    }
}
