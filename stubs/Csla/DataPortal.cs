// Stand-in for the Csla business-object library: the data portal, run in process. It
// calls the business object's own DataPortal_* method whose parameter fits the criteria, inside a
// System.Transactions scope where the method asks for one; written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Transactions;

namespace Csla
{
    /// <summary>Where code runs: on the client, or inside a data portal call (the server side).</summary>
    public enum DataPortalExecutionLocation
    {
        Client,
        Server
    }

    public static class ApplicationContext
    {
        public static class ExecutionLocations
        {
            public const DataPortalExecutionLocation Client = DataPortalExecutionLocation.Client;
            public const DataPortalExecutionLocation Server = DataPortalExecutionLocation.Server;
        }

        [ThreadStatic]
        private static int _portalDepth;

        /// <summary>The user of the current thread.</summary>
        public static IPrincipal User
        {
            get { return Thread.CurrentPrincipal; }
            set { Thread.CurrentPrincipal = value; }
        }

        /// <summary>Server while a data portal call runs; the portal is local, so that is this process.</summary>
        public static DataPortalExecutionLocation ExecutionLocation
        {
            get { return _portalDepth > 0 ? DataPortalExecutionLocation.Server : DataPortalExecutionLocation.Client; }
        }

        internal static void EnterPortal()
        {
            _portalDepth++;
        }

        internal static void LeavePortal()
        {
            _portalDepth--;
        }
    }

    public enum TransactionalTypes
    {
        Manual,
        TransactionScope
    }

    /// <summary>Runs the marked DataPortal_* method inside a transaction of the given kind.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        private readonly TransactionalTypes _type;

        public TransactionalAttribute()
            : this(TransactionalTypes.TransactionScope)
        {
        }

        public TransactionalAttribute(TransactionalTypes transactionType)
        {
            _type = transactionType;
        }

        public TransactionalTypes TransactionType
        {
            get { return _type; }
        }
    }

    /// <summary>Marks a DataPortal_* method that runs on the client; the portal here always runs locally.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }

    /// <summary>Handed to DataPortal_OnDataPortalInvoke and DataPortal_OnDataPortalInvokeComplete.</summary>
    public class DataPortalEventArgs : EventArgs
    {
    }

    /// <summary>Wraps an exception thrown by a DataPortal_* method; BusinessException is the original.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected DataPortalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public Exception BusinessException
        {
            get
            {
                Exception e = InnerException;
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                return e;
            }
        }
    }

    /// <summary>Implemented by the framework's bases so the portal can call their protected hooks.</summary>
    internal interface IDataPortalTarget
    {
        void OnInvoke(DataPortalEventArgs e);
        void OnInvokeComplete(DataPortalEventArgs e);
        void MarkNewObject();
        void MarkOldObject();
    }

    public static class DataPortal
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Create<T>()
        {
            return (T)Create(typeof(T), null);
        }

        public static T Create<T>(object criteria)
        {
            return (T)Create(typeof(T), criteria);
        }

        public static T Fetch<T>(object criteria)
        {
            object obj = NewObject(typeof(T));
            Run(obj, "Fetch", () =>
            {
                CallByCriteria(obj, "DataPortal_Fetch", criteria);
                var target = obj as IDataPortalTarget;
                if (target != null)
                    target.MarkOldObject();
            });
            return (T)obj;
        }

        /// <summary>Deletes the object that the criteria's declaring type stands for.</summary>
        public static void Delete(object criteria)
        {
            Type type = criteria.GetType().DeclaringType;
            if (type == null)
                throw new ArgumentException("The criteria class must be nested in its business class", "criteria");
            object obj = NewObject(type);
            Run(obj, "Delete", () => CallByCriteria(obj, "DataPortal_Delete", criteria));
        }

        public static T Execute<T>(T command) where T : CommandBase
        {
            Run(command, "Execute", () => Call(command, FindOverride(command, "DataPortal_Execute"), null));
            return command;
        }

        /// <summary>Inserts, updates or deletes a business object, or updates a list, as its state says.</summary>
        public static T Update<T>(T obj)
        {
            var target = (IDataPortalTarget)obj;
            Run(obj, "Update", () =>
            {
                var business = obj as Core.IEditableBusinessObject;
                if (business == null)
                {
                    Call(obj, FindOverride(obj, "DataPortal_Update"), null);
                }
                else if (business.IsDeleted)
                {
                    if (!business.IsNew)
                        Call(obj, FindOverride(obj, "DataPortal_DeleteSelf"), null);
                    target.MarkNewObject();
                }
                else if (business.IsNew)
                {
                    Call(obj, FindOverride(obj, "DataPortal_Insert"), null);
                    target.MarkOldObject();
                }
                else
                {
                    Call(obj, FindOverride(obj, "DataPortal_Update"), null);
                    target.MarkOldObject();
                }
            });
            return obj;
        }

        private static object Create(Type type, object criteria)
        {
            object obj = NewObject(type);
            Run(obj, "Create", () =>
            {
                if (FindByCriteria(type, "DataPortal_Create", criteria) != null)
                    CallByCriteria(obj, "DataPortal_Create", criteria);
                var target = obj as IDataPortalTarget;
                if (target != null)
                    target.MarkNewObject();
            });
            return obj;
        }

        private static object NewObject(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(AllInstance, null, Type.EmptyTypes, null);
            if (ctor == null)
                throw new NotSupportedException(type.Name + " has no parameterless constructor");
            return ctor.Invoke(null);
        }

        private static void Run(object obj, string operation, Action call)
        {
            var target = obj as IDataPortalTarget;
            var args = new DataPortalEventArgs();
            ApplicationContext.EnterPortal();
            try
            {
                if (target != null)
                    target.OnInvoke(args);
                call();
                if (target != null)
                    target.OnInvokeComplete(args);
            }
            catch (Exception ex)
            {
                throw new DataPortalException(string.Format("DataPortal.{0} failed ({1})", operation, Inner(ex).Message), Inner(ex));
            }
            finally
            {
                ApplicationContext.LeavePortal();
            }
        }

        private static Exception Inner(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }

        /// <summary>
        /// The method of that name declared nearest to the object's own class whose one parameter
        /// takes the criteria; with no criteria, a method with no parameter, else one with one.
        /// </summary>
        private static MethodInfo FindByCriteria(Type type, string name, object criteria)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo best = null;
                foreach (MethodInfo m in t.GetMethods(AllInstance | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                        continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (criteria == null)
                    {
                        if (ps.Length == 0)
                            return m;
                        if (ps.Length == 1 && best == null)
                            best = m;
                    }
                    else if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(criteria))
                    {
                        if (best == null || best.GetParameters()[0].ParameterType.IsAssignableFrom(ps[0].ParameterType))
                            best = m;
                    }
                }
                if (best != null)
                    return best;
            }
            return null;
        }

        private static void CallByCriteria(object obj, string name, object criteria)
        {
            MethodInfo method = FindByCriteria(obj.GetType(), name, criteria);
            if (method == null)
                throw new NotSupportedException(string.Format("{0} has no {1} for {2}", obj.GetType().Name, name, criteria == null ? "no criteria" : criteria.GetType().Name));
            Call(obj, method, method.GetParameters().Length == 0 ? null : new[] { criteria });
        }

        private static MethodInfo FindOverride(object obj, string name)
        {
            return obj.GetType().GetMethod(name, AllInstance, null, Type.EmptyTypes, null);
        }

        private static bool CommittedBeforeCleanup(TransactionAbortedException ex)
        {
            var disposed = ex.InnerException as ObjectDisposedException;
            return disposed != null && disposed.ObjectName == "SqlDelegatedTransaction"
                && disposed.StackTrace != null && disposed.StackTrace.Contains("CleanupConnectionOnTransactionCompletion");
        }

        private static void Call(object obj, MethodInfo method, object[] args)
        {
            var transactional = (TransactionalAttribute)Attribute.GetCustomAttribute(method, typeof(TransactionalAttribute));
            if (transactional != null && transactional.TransactionType == TransactionalTypes.TransactionScope)
            {
                Exception failure = null;
                try
                {
                    using (var scope = new TransactionScope())
                    {
                        try { method.Invoke(obj, args); }
                        catch (Exception ex) { failure = ex; throw; }
                        scope.Complete();
                    }
                }
                catch (Exception ex) when (failure != null && ex != failure)
                {
                    // Mono's SqlClient fails while it cleans up a rolled-back delegated transaction whose
                    // connection was closed inside the scope; the method's own failure is the one to report.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
                }
                catch (TransactionAbortedException ex) when (failure == null && CommittedBeforeCleanup(ex))
                {
                    // Mono's SqlClient commits, then fails to detach the closed connection from the
                    // finished transaction: the work is committed.
                }
            }
            else
            {
                method.Invoke(obj, args);
            }
        }
    }
}
