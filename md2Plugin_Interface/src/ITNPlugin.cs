using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace md2Plugin_Interface
{
    #region iTNPlugin interface
    /// <summary>
    /// Interface for a basic plugin
    /// </summary>
    public interface ITNPlugin
    {

        /// <summary>
        /// Returns an array rather than a single string, so the host can read several version
        /// fields from one plugin.
        /// </summary>
        string[] GetVersion();
        
        /// <summary>
        /// Renders the image with the given parameters
        /// </summary>
        /// <param name="source">Image to modify</param>
        /// <param name="args">Extra Arguments</param>
        /// <returns>Image results</returns>
        System.Drawing.Bitmap Render(System.Drawing.Bitmap source, PluginArgs args);

        /// <summary>
        /// Get the GUI control for this plugin. This control should be able to
        /// modify the plugins parameters, and also support animation of parameters and filters.
        /// </summary>
        UserControl GetConfigControl();


        /// <summary>
        /// Gets the list of plugin's parameters.
        /// </summary>
        /// <returns>An ArrayList of Plugin Parameters. 
        /// Each parameter links to a plugin and SetParameter index, which allows animation in the main GUI.
        /// </returns>
        ArrayList GetParameters();



        /// <summary>
        /// Sets the parameters, i.e. loads animation
        /// </summary>
        void SetParameters(ArrayList pars);


        /// <summary>
        /// Sets a parameter at the given index
        /// </summary>
        /// <param name="obj">The parameter to adjust</param>
        /// <param name="index">The index used for reference and animation</param>
        void SetParameter(object obj, int index);


        /// <summary>
        /// Used to update the plugin's parameters from the GUI if the GUI is modified.
        /// Implement the update by wrapping calls to SetParameter
        /// </summary>
        void UpdateParametersFromGUI();

    }
    #endregion


}
