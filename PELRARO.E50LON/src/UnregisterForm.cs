/*
 * Removes plugin commands, which are LNS component apps, registered either system-wide or on one
 * device template found by a fixed program ID. Every routine starts from the public device field
 * and casts its Parent chain up through AppDevices, Subsystem and Subsystems to reach the
 * LcaSystem. From there it uses either the system's ComponentApps or the template's ComponentApps.
 * The populate button fills the command list for the chosen scope, and the unregister button
 * removes the one name picked there. RunPreUninstall works without the selectors: it removes
 * matching system commands and every template command. All routines report progress in the results
 * box, turning it green on success and red on errors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Echelon.LNS.Interop;
using Echelon.LNS.Plugin;

namespace PELRARO.E50LON
{
    public partial class UnregisterForm : Form
    {
        /// <summary>
        /// Must be assigned before any handler or the pre-uninstall routine runs. A null value
        /// throws at the first Parent access, and that access is inside each routine's outer try,
        /// so it is reported as a failure to get the system object.
        /// </summary>
        public LcaAppDevice device;
        public PluginObjectBase Plugin;

        /// <summary>
        /// Centres the dialog using only the working area's size. For example, a 1920×1040 area and
        /// a 640×500 form give a location of (640, 270).
        /// </summary>
        public UnregisterForm()
        {
            InitializeComponent();
            Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2,
                (Screen.FromControl(this).WorkingArea.Height - Height) / 2);
        }

        //=================================================================================
        // UnregisterForm - The underlying functions for the Unregister form.
        //=================================================================================  
        private void button_attempt_Click(object sender, EventArgs e)
        {
            // Only Yes proceeds. No and Cancel both return with nothing changed and the previous
            // results text still shown.
            DialogResult result = System.Windows.Forms.MessageBox.Show("Are You Sure You Want To Unregister?", "Sure about that?", System.Windows.Forms.MessageBoxButtons.YesNoCancel);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // get rid of the old text
                tb_UnregisterResults.Clear();
                // Resets the colour, because an earlier run may have left the box green or red.
                tb_UnregisterResults.ForeColor = System.Drawing.Color.MidnightBlue;

                // report which scope is being searched
                if (comboBox_Scope.Text == "System")
                {
                    tb_UnregisterResults.AppendText("Searching For Command of Scope 'System'" + Environment.NewLine);
                }
                else if (comboBox_Scope.Text == "E50 Device Template")
                {
                    tb_UnregisterResults.AppendText("Searching For Command of Scope 'AppDevice'" + Environment.NewLine);
                }
                else
                {
                    // Unlike the populate handler, this message keeps the neutral colour, and the
                    // method ends before any system object is touched.
                    tb_UnregisterResults.AppendText("Command Scope Not Recognized." + Environment.NewLine);
                    return;
                }

                // now let's try to unregister
                try
                {
                    // first, get the system object
                    tb_UnregisterResults.AppendText("Getting AppDevice Parent (AppDevices)...");
                    // Each cast throws if a parent is not of the expected type. That throw, like a
                    // null device, lands in the outer catch at the end of this method.
                    var appdevices = (LcaAppDevices)device.Parent;
                    tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                    tb_UnregisterResults.AppendText("Getting AppDevices Parent (SubSystem)...");
                    var subsystem = (LcaSubsystem)appdevices.Parent;
                    tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                    tb_UnregisterResults.AppendText("Getting SubSystem Parent (SubSystems)...");
                    var subsystems = (LcaSubsystems)subsystem.Parent;
                    tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                    tb_UnregisterResults.AppendText("Getting SubSystems Parent (System)...");
                    var sys = (LcaSystem)subsystems.Parent;
                    tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                    // Read for both scopes but used only by the System branch below.
                    var componentapps = (LcaComponentApps)sys.ComponentApps;

                    tb_UnregisterResults.AppendText("Attempting to Deregister command...");

                    // now let's try to unregister the plugin at the appropriate level.
                    if (comboBox_Scope.Text == "E50 Device Template")
                    {
                        // Template scope: the search and removal only touch the ComponentApps of
                        // the single template with this program ID.
                        try // we could make this easier, but only for our device template.
                        {
                            var templatelibrary = (LcaTemplateLibrary)sys.TemplateLibrary;
                            var devicetemplates = (LcaDeviceTemplates)templatelibrary.DeviceTemplates;
                            // If the lookup or the cast fails, control goes to the outer template
                            // catch, which reports that the template could not be fetched and
                            // returns.
                            var PELRARO_E50 = (LcaDeviceTemplate)devicetemplates.ItemByProgramId("8000ED15000A0401");
                            var templatecomponentapps = (LcaComponentApps)PELRARO_E50.ComponentApps;

                            try
                            {
                                // only delete if the command exists in this scope
                                bool found = false;
                                // The collection is indexed from 1, so the loop runs from 1 to
                                // Count inclusive. An empty collection skips the loop, and the
                                // command is then reported as not found.
                                int count = templatecomponentapps.Count;
                                for (int j = 1; j <= count; j++)
                                {
                                    var ca = (LcaComponentApp)templatecomponentapps[j];
                                    // This is exact, case-sensitive string equality with whatever
                                    // is in the command box, which may be typed text as well as a
                                    // listed item.
                                    if (ca.Name == comboBox_Commands.Text)
                                        found = true;
                                }

                                if (found)
                                {
                                    // The remove-by-name call is only made after the scan has
                                    // confirmed the name exists in the template's collection.
                                    templatecomponentapps.Remove(comboBox_Commands.Text);
                                    tb_UnregisterResults.ForeColor = System.Drawing.Color.Green;
                                    tb_UnregisterResults.AppendText("COMMAND SUCCESSFULLY REMOVED!" + Environment.NewLine);
                                }
                                else
                                {
                                    tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                                    tb_UnregisterResults.AppendText("Could Not Locate Command For E50 Device Template." + Environment.NewLine);
                                    tb_UnregisterResults.AppendText("The Plugin Command May Not Exist In The Selected Scope." + Environment.NewLine);
                                    return;
                                }
                            }
                            catch
                            {
                                tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                                tb_UnregisterResults.AppendText("Error Searching E50 Device Templates.");
                                return;
                            }
                        }
                        catch
                        {
                            tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                            tb_UnregisterResults.AppendText("Error Getting E50 Device Template." + Environment.NewLine);
                            return;
                        }

                    }

                    // A separate if from the template branch, but the scope text can equal only
                    // one of the two values, so at most one branch removes anything. This branch
                    // calls Remove without checking for the name first.
                    if (comboBox_Scope.Text == "System")
                    {
                        // get rid of the system-level plugin
                        try
                        {
                            componentapps.Remove(comboBox_Commands.Text);
                            tb_UnregisterResults.ForeColor = System.Drawing.Color.Green;
                            tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                        }
                        catch
                        {
                            // Any exception from Remove, including one for a name not present, is
                            // reported here as a failure that may mean the command is missing.
                            tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                            tb_UnregisterResults.AppendText("Failed." + Environment.NewLine);
                            tb_UnregisterResults.AppendText("The Plugin Command May Not Exist In The Selected Scope." + Environment.NewLine);
                            return;
                        }
                    }
                }
                catch
                {
                    // Reached only by failures in the parent chain or the system's ComponentApps.
                    // The inner catches report their own errors and return first.
                    tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                    tb_UnregisterResults.AppendText("Failed!" + Environment.NewLine);
                    tb_UnregisterResults.AppendText("DEREGISTRATION FAILED WHILE ATTEMPTING TO GET SYSTEM OBJECT." + Environment.NewLine);
                }
            }
        }

        //=================================================================================
        // button_PopulateCommands_Click - populate list of available commands at the selected level.
        //=================================================================================  
        private void button_PopulateCommands_Click(object sender, EventArgs e)
        {
            // empty the contents 
            tb_UnregisterResults.Clear();
            tb_UnregisterResults.ForeColor = System.Drawing.Color.MidnightBlue;
            // Clearing both the items and the text stops a name from the previous scope from being
            // unregistered against the new one.
            comboBox_Commands.Items.Clear();
            comboBox_Commands.Text = "";
            if (comboBox_Scope.Text == "System")
            {
                tb_UnregisterResults.AppendText("Populating Commands of Scope 'System'." + Environment.NewLine);
            }
            else if (comboBox_Scope.Text == "E50 Device Template")
            {
                tb_UnregisterResults.AppendText("Populating Commands of Scope 'AppDevice'" + Environment.NewLine);
            }
            else
            {
                // An unrecognised scope turns the box red and stops before any system object is
                // touched.
                tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                tb_UnregisterResults.AppendText("Command Scope Not Recognized." + Environment.NewLine);
                return;
            }

            // retrieve the available commands
            try
            {
                // The same parent-chain walk as the unregister handler. Any cast or null failure
                // goes to the final catch.
                var appdevices = (LcaAppDevices)device.Parent;
                var subsystem = (LcaSubsystem)appdevices.Parent;
                var subsystems = (LcaSubsystems)subsystem.Parent;
                var sys = (LcaSystem)subsystems.Parent;
                var componentapps = (LcaComponentApps)sys.ComponentApps;

                // Adds every template command name in collection order, from index 1 to Count.
                if (comboBox_Scope.Text == "E50 Device Template")
                {
                    try // we could make this easier, but only for our device template.
                    {
                        var templatelibrary = (LcaTemplateLibrary)sys.TemplateLibrary;
                        var devicetemplates = (LcaDeviceTemplates)templatelibrary.DeviceTemplates;
                        var PELRARO_E50 = (LcaDeviceTemplate)devicetemplates.ItemByProgramId("8000ED15000A0401");
                        var templatecomponentapps = (LcaComponentApps)PELRARO_E50.ComponentApps;

                        try
                        {
                            int count = templatecomponentapps.Count;
                            for (int j = 1; j <= count; j++)
                            {
                                var ca = (LcaComponentApp)templatecomponentapps[j];
                                comboBox_Commands.Items.Add(ca.Name);
                            }
                        }
                        catch
                        {
                            // Names added before the failure stay in the list.
                            tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                            tb_UnregisterResults.AppendText("Error Searching E50 Device Template Commands.");
                            return;
                        }
                    }
                    catch
                    {
                        // Reached when the template library, template lookup or template
                        // ComponentApps access fails.
                        tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                        tb_UnregisterResults.AppendText("Error Getting E50 Device Template." + Environment.NewLine);
                        return;
                    }
                }

                // Adds every system-level command name, with no filtering.
                if (comboBox_Scope.Text == "System")
                {
                    int count = componentapps.Count;
                    for (int j = 1; j <= count; j++)
                    {
                        var ca = (LcaComponentApp)componentapps[j];
                        comboBox_Commands.Items.Add(ca.Name);
                    }
                }
            }
            catch
            {
                // Items added before the exception stay in the command list, so it may be partly
                // filled.
                tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                tb_UnregisterResults.AppendText("Problem Accessing Command Names!" + Environment.NewLine);
            }
        }

        //=================================================================================
        // button_exit_Click - If people did their homework, this won't be needed, but it makes them feel better.
        //=================================================================================  
        private void button_exit_Click(object sender, EventArgs e)
        {
            // The designer also sets this button as the form's CancelButton, so pressing Esc
            // reaches the same close.
            Close();
        }


        //=================================================================================
        // ViewPreUninstall - Change the look and feel very slightly to reflect its use before
        // the plugin uninstalls.
        //=================================================================================   
        public void ViewPreUninstall()
        {
            // Only the results box and the exit button stay visible, because the pre-uninstall
            // routine needs no scope or command choice.
            label_command.Visible = false;
            label_scope.Visible = false;
            comboBox_Commands.Visible = false;
            comboBox_Scope.Visible = false;
            button_attempt.Visible = false;
            button_PopulateCommands.Visible = false;

            button_exit.Text = "OK";
            // The fixed sizes and positions fit the box and the OK button into the smaller form.
            // The form is then re-centred because its size changed.
            this.Width = 476;
            this.Height = 266;
            tb_UnregisterResults.Width = 431;
            tb_UnregisterResults.Height = 164;
            tb_UnregisterResults.Location = new System.Drawing.Point(20, 22);
            button_exit.Location = new System.Drawing.Point(189, 197);

            Location = new Point((Screen.FromControl(this).WorkingArea.Width - Width) / 2,
                (Screen.FromControl(this).WorkingArea.Height - Height) / 2);
        }

        //=================================================================================
        // RunPreUninstall - The pre-uninstall routines to unregister the plugin before it
        // is actually removed through the installer.
        //=================================================================================  
        public void RunPreUninstall()
        {
            // Becomes false when either stage finds nothing to remove. Only a true value turns the
            // results green at the end.
            bool pass = true;

            // get rid of the old text
            tb_UnregisterResults.Clear();
            tb_UnregisterResults.ForeColor = System.Drawing.Color.MidnightBlue;

            // verify that they're sure first, as this will unregister the plugin
            DialogResult result = System.Windows.Forms.MessageBox.Show("Are You Sure You Want To Uninstall This Plugin?", "Sure about that?", System.Windows.Forms.MessageBoxButtons.YesNoCancel);
            // No or Cancel closes the form at once, before any system object is fetched, so
            // nothing is removed.
            if (result != System.Windows.Forms.DialogResult.Yes)
            {
                // nothing to see here
                Close();
                return;
            }

            // now let's try to unregister
            try
            {
                // first, get rid of the existing system object
                var appdevices = (LcaAppDevices)device.Parent;
                // The same parent walk as the button handlers. Any failure up to the system's
                // ComponentApps is caught by the outermost catch.
                var subsystem = (LcaSubsystem)appdevices.Parent;
                var subsystems = (LcaSubsystems)subsystem.Parent;
                var sys = (LcaSystem)subsystems.Parent;
                var componentapps = (LcaComponentApps)sys.ComponentApps;

                // Stage one works on system-level commands. Stage two, which runs only if stage
                // one throws nothing, works on the template.
                tb_UnregisterResults.AppendText("Trying To Unregister System Level Plugin...");

                try
                {
                    bool found = false;
                    int count = componentapps.Count;
                    // This loop reads the collection by index from the end, so a removal only
                    // shifts the items already read.
                    for (int i = count; i >= 1; i--)
                    {
                        var ca = (LcaComponentApp)componentapps[i];
                        // Every system-level command whose name holds both "Pelraro" and "E50" is
                        // removed.
                        if (ca.Name.Contains("Pelraro") && ca.Name.Contains("E50"))
                        {
                            // Removes by the name just read. With three matching names the loop
                            // removes all three and sets found each time.
                            componentapps.Remove(ca.Name);
                            found = true;
                        }
                    }

                    // Finding no matching system command is not an error. It only blocks the green
                    // result at the end, and the template stage still runs.
                    if (found)
                    {
                        tb_UnregisterResults.AppendText("Done!" + Environment.NewLine);
                    }
                    else
                    {
                        tb_UnregisterResults.AppendText("Not Found." + Environment.NewLine);
                        pass = false; // this may not be a problem, but let's show it's not perfect
                    }
                }
                catch
                {
                    // An exception here returns before the template stage, so template commands
                    // are left untouched.
                    tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                    tb_UnregisterResults.AppendText("Failed." + Environment.NewLine);
                    tb_UnregisterResults.AppendText("The Plugin May Not Be Registered." + Environment.NewLine);
                    return;
                }

                // next, unregister all of the plugins at the AppDevice Template level.
                tb_UnregisterResults.AppendText("Trying To Unregister Device Template Commands...");
                // The template is again fetched by the fixed program ID. A failed lookup goes to
                // the catch that reports that the E50 template could not be fetched.
                try // we could make this easier, but only for our device template.
                {
                    var templatelibrary = (LcaTemplateLibrary)sys.TemplateLibrary;
                    var devicetemplates = (LcaDeviceTemplates)templatelibrary.DeviceTemplates;
                    var PELRARO_E50 = (LcaDeviceTemplate)devicetemplates.ItemByProgramId("8000ED15000A0401");
                    var templatecomponentapps = (LcaComponentApps)PELRARO_E50.ComponentApps;

                    // hard-deletion
                    try
                    {
                        // An empty template is reported and clears the pass flag, but it is not
                        // treated as a failure.
                        if (templatecomponentapps.Count == 0)
                        {
                            tb_UnregisterResults.AppendText("None Found." + Environment.NewLine);
                            pass = false; // this may not be a problem, but let's show it's not perfect
                        }
                        else
                        {
                            int count = templatecomponentapps.Count;
                            for (int i = 1; i <= count; i++) // i wish this bit was in a smarter loop...
                            {
                                // Each pass reads the item at index 1 and removes it by name,
                                // repeated as many times as Count was before the loop. For
                                // example, a starting Count of 3 gives three removals of whatever
                                // is then at index 1.
                                var ca = (LcaComponentApp)templatecomponentapps[1];
                                templatecomponentapps.Remove(ca.Name);
                            }
                            tb_UnregisterResults.AppendText("Done! " + Environment.NewLine);
                        }
                    }
                    catch
                    {
                        // An exception during the removals returns here, so commands removed
                        // before it stay removed.
                        tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                        tb_UnregisterResults.AppendText("Failed." + Environment.NewLine);
                        tb_UnregisterResults.AppendText("Error Searching Device Templates.");
                        return;
                    }
                }
                catch
                {
                    tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                    tb_UnregisterResults.AppendText("Failed." + Environment.NewLine);
                    tb_UnregisterResults.AppendText("Error Getting E50 Device Template." + Environment.NewLine);
                    return;
                }
            }
            catch
            {
                tb_UnregisterResults.ForeColor = System.Drawing.Color.Red;
                tb_UnregisterResults.AppendText("Failed!" + Environment.NewLine);
                tb_UnregisterResults.AppendText("DEREGISTRATION FAILED WHILE ATTEMPTING TO GET SYSTEM OBJECT." + Environment.NewLine);
                return;
            }

            // Error paths return earlier with the box red. A run that completes but found nothing
            // in either stage leaves the text in the neutral colour.
            if (pass == true)
            {
                tb_UnregisterResults.ForeColor = System.Drawing.Color.Green;
            }
        }

        //=================================================================================
        // Unregister - The functions to unregister all of the plugins, as we're about to do
        // a general uninstall of the main plugin.
        //=================================================================================  
        public void Unregister()
        {
            // this is just relics of the original debug mode.
            try
            {
                var appdevices = (LcaAppDevices)device.Parent;
                var subsystem = (LcaSubsystem)appdevices.Parent;
                var subsystems = (LcaSubsystems)subsystem.Parent;
                var sys = (LcaSystem)subsystems.Parent;

                var templatelibrary = (LcaTemplateLibrary)sys.TemplateLibrary;
                var devicetemplates = (LcaDeviceTemplates)templatelibrary.DeviceTemplates;
                var PELRARO_E50 = (LcaDeviceTemplate)devicetemplates.ItemByProgramId("8000ED15000A0401");
            }
            catch
            {

            }
        }
    }
}
