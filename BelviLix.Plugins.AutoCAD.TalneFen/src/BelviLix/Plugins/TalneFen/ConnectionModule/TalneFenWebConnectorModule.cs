using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using BelviLix.Plugins.Application.ViewModels;
using BelviLix.Plugins.ConnectionModule;
using BelviLix.Plugins.Models.AHU;
using BelviLix.Plugins.Models.CustomerData;

namespace BelviLix.Plugins.TalneFen.ConnectionModule
{
    /// <summary>
    /// Dimensions units in the TalneFen web tool: the project goes to the tool's page with the
    /// session id of the units' customer data, and the tool leaves the dimensioned project as
    /// the session's file in its download folder.
    /// </summary>
    public class TalneFenWebConnectorModule : IConnectorModule
    {
        private readonly List<Type> knownTypes;

        public TalneFenWebConnectorModule(List<Type> knownTypes)
        {
            this.knownTypes = knownTypes;
        }

        public AhuProject OpenDimensioningSoftware(AhuProject project, ConnectionMode connectionMode, ref bool? success, string DimensioningSoftwareName, string FilterName, string defaultFileExtension)
        {
            CustomerData customerData = project.Ahus[0].CustomerData;
            string session = "?session=" + customerData.SessionGuid;
            AhuProject result = null;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                try
                {
                    client.UploadString(customerData.WebApplicationUrl + session, project.ToXml(knownTypes));
                    result = AhuProject.FromXml(client.DownloadString(customerData.XMLDownloadUrl + customerData.SessionGuid + defaultFileExtension), knownTypes);
                    success = true;
                }
                catch (WebException)
                {
                    success = false;
                }
                client.DownloadString(customerData.LogOutAddress + session);
            }
            return result;
        }
    }
}
