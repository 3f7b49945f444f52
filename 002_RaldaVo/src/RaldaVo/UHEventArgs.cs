/*
 * Declares handler delegates that take System.ComponentModel's DoWork and RunWorkerCompleted
 * argument types.
 */
using System.ComponentModel;
namespace RaldaVo
{
  public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
  public delegate void RunWorkerCompletedEventHandler(object sender,
                 RunWorkerCompletedEventArgs e);

 
}
