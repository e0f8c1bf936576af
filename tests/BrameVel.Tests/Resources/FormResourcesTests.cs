/*
 * Every form and control of the program is created, and every dialog shown once: each reads its
 * layout and texts from the resources embedded under its type's name, and none may miss them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace BrameVel.Tests.Resources
{
    public class FormResourcesTests
    {
        [Fact]
        public void EachFormAndControl_IsCreatedAndShown_WithoutAMissingResource()
        {
            UiThread.Run(() =>
            {
                // As Program joins them: the forms ask the containers for their services.
                BrameVel.Spider.IocContainer.Bootstrap();
                BrameVel.WinFormGui.IocContainer.Bootstrap();
                BrameVel.WinFormGui.ObjectModel.TheApp.Instance.CommonUIHelper = BrameVel.WinFormGui.Helpers.CommonUIHelper.Instance;
                Type[] all;
                try { all = Assembly.Load("BrameVel").GetTypes(); }
                catch (ReflectionTypeLoadException ex) { all = ex.Types.Where(t => t != null).ToArray(); }
                var types = all.Where(t => !t.IsAbstract && !t.ContainsGenericParameters
                    && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t))
                    && t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null);
                var missing = new List<string>();

                // A form that opens a message box while it loads is closed by the watchdog.
                using (var watchdog = new Timer { Interval = 3000 })
                {
                    watchdog.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
                    watchdog.Start();
                    foreach (var type in types)
                    {
                        try
                        {
                            // Each reads its resources when it is made. The dialogs are shown too; the
                            // panes and tab pages load a crawl session when shown, so they are only made.
                            var control = (Control)Activator.CreateInstance(type, true);
                            var form = control as Form;
                            if (form != null && !(form is WeifenLuo.WinFormsUI.Docking.DockContent))
                            {
                                form.Show();
                                Application.DoEvents();
                                form.Close();
                            }
                            control.Dispose();
                        }
                        catch (Exception ex)
                        {
                            for (var inner = ex; inner != null; inner = inner.InnerException)
                                if (inner is MissingManifestResourceException)
                                    missing.Add(type.FullName + ": " + inner.Message);
                        }
                    }
                }

                Assert.Empty(missing);
            });
        }
    }
}
