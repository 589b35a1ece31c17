/*
 * Ties a binder node and its Teaming service to the TreeEntry base for IWorkspace, adding no
 * behaviour.
 */
using System.ServiceModel;
using System.Net.Security;
using System.Web.Services.Protocols;
using System.Security.Cryptography.X509Certificates;
using JalvoNo;

namespace GroupWiseFilr
{
    class Workspace : TreeEntry, IWorkspace
    {
        public Workspace(Teaming service, FilrBinder node) :
            base(service, node)
        {
        }
    }
}
