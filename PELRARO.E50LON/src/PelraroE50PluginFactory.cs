/*
 * Creates plug-in objects for the host, tracing construction, finalization and each creation
 * through E50PluginServer, and otherwise leaves all the work to the base factory.
 */
using System;
using Echelon.LNS.Plugin;

namespace PELRARO.E50LON
{
    class PelraroE50PluginFactory : PluginFactoryBase
    {

        public PelraroE50PluginFactory(PluginTypeInfo pluginType)
            : base(pluginType)
        {
            E50PluginServer.TraceInformation(String.Format("Created PelraroE50PluginFactory("+ this._PluginType.tPlugin.Name +")"));
        }

        ~PelraroE50PluginFactory()
        {
            E50PluginServer.TraceInformation("ExamplePluginFactory("+ this._PluginType.tPlugin.Name +") destroyed.");
        }


        protected override PluginObjectBase CreatePlugin(Type tPlugin)
        {
            E50PluginServer.TraceInformation("PelraroE50PluginFactory(" + tPlugin.Name + ") creating new plug-in.");
            // Creation itself is left to the base class; this override only adds a trace line
            // first.
            return base.CreatePlugin (tPlugin);
        }


    }
}
