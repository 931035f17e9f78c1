/*
 * Declares four interfaces: a string comparer for list views; a security provider that is
 * configured, initialized and then encrypts or decrypts values for a data source; a provider of
 * child connections under a parent connection; and the base type descriptor with sub modes, a sub
 * type and an untyped type value.
 */
namespace Daldevel.RemoteDesktopManager.Business {
    using Daldevel.RemoteDesktopManager.Business.DataSources;
    using System;
    using System.Collections.Generic;

    public interface IListViewSorter {
        int Compare(string lhs, string rhs);
    }

    public interface ISecurityProvider {
        ISecurityProvider Clone();
        SecurityProviderConfigurationResult Configure(BaseConnectionDataSource dataSource);
        /// <summary>
        /// Encrypt takes a whole Connection, while Decrypt needs only the connection's ID and the
        /// stored value.
        /// </summary>
        string Decrypt(BaseConnectionDataSource dataSource, Guid connectionID, string value);
        string Encrypt(BaseConnectionDataSource dataSource, Connection connection);
        /// <summary>
        /// One Initialize overload takes the result that Configure returns, and the other takes a
        /// configuration string.
        /// </summary>
        bool Initialize(BaseConnectionDataSource dataSource, SecurityProviderConfigurationResult configurationResult);
        bool Initialize(BaseConnectionDataSource dataSource, string configuration);
        bool IsDecrypted(string value);

        string Description { get; }
        string Name { get; }
        bool NeedConfiguration { get; }
    }

    public interface ISubConnectionProvider {
        List<Connection> Children { get; }
        Connection CurrentChild { get; }
        Connection ParentConnection { get; }
        void LoadChildren(Connection connection);
    }

    public interface ITypeDescriptor {
        string[] GetSubModes();

        string SubType { get; }
        object TypeValue { get; }
    }
}
