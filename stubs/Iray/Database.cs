// Stand-in for the Iray library's database, not the renderer: a global scope of named elements
// and transactions that create, store, access, edit and remove them, then commit or abort.
using System.Collections.Generic;
using mi.Core;

namespace mi.neuraylib
{
    /// <summary>
    /// A database element: its type name and what later parts give it.
    /// </summary>
    internal sealed partial class Element : Base
    {
        public readonly string TypeName;

        public Element(string typeName)
        {
            TypeName = typeName;
        }

        public Element Copy()
        {
            Element copy = new Element(TypeName);
            CopyInto(copy);
            return copy;
        }

        partial void CopyInto(Element copy);
    }

    internal sealed class Database : Component
    {
        public readonly Scope GlobalScope = new Scope();
    }

    internal sealed class Scope : Base
    {
        public readonly Dictionary<string, Element> Elements = new Dictionary<string, Element>();
    }

    /// <summary>
    /// Changes stay in the transaction (a null element for a removed name) until commit.
    /// </summary>
    internal sealed class Transaction : Base
    {
        public readonly Scope Scope;
        public readonly Dictionary<string, Element> Changes = new Dictionary<string, Element>();
        public bool Open = true;

        public Transaction(Scope scope)
        {
            Scope = scope;
        }

        public Element Find(string name)
        {
            if (Changes.TryGetValue(name, out Element element))
            {
                return element;
            }
            return Scope.Elements.TryGetValue(name, out element) ? element : null;
        }

        public void Store(Element element, string name)
        {
            Changes[name] = element;
        }

        public Element Edit(string name)
        {
            if (Changes.TryGetValue(name, out Element own))
            {
                return own;
            }
            return Scope.Elements.TryGetValue(name, out Element committed) ? Changes[name] = committed.Copy() : null;
        }
    }

    public unsafe partial struct IDatabase
    {
        public static IScope* get_global_scope(IDatabase* self)
        {
            return Base.From<Database>(self).GlobalScope.Pointer<IScope>();
        }
    }

    public unsafe partial struct IScope
    {
        public static ITransaction* create_transaction(IScope* self)
        {
            return new Transaction(Base.From<Scope>(self)).Pointer<ITransaction>();
        }
    }

    public unsafe partial struct ITransaction
    {
        /// <summary>
        /// A new element of the type, not yet in the database.
        /// </summary>
        public static IInterface* create(ITransaction* self, sbyte* type_name)
        {
            return new Element(new string(type_name)).Pointer<IInterface>();
        }

        /// <summary>
        /// 0 on success, -2 for an invalid name, -3 when the transaction is closed.
        /// </summary>
        public static int store(ITransaction* self, IInterface* element, sbyte* name)
        {
            Transaction transaction = Base.From<Transaction>(self);
            if (!transaction.Open)
            {
                return -3;
            }
            if (name == null || *name == 0)
            {
                return -2;
            }
            transaction.Store(Base.From<Element>(element), new string(name));
            return 0;
        }

        /// <summary>
        /// The element for reading, or null when there is none of that name.
        /// </summary>
        public static IInterface* access(ITransaction* self, sbyte* name)
        {
            Element element = name == null ? null : Base.From<Transaction>(self).Find(new string(name));
            return element == null ? null : element.Pointer<IInterface>();
        }

        /// <summary>
        /// The element for changing: the transaction's own copy until it commits.
        /// </summary>
        public static IInterface* edit(ITransaction* self, sbyte* name)
        {
            Element element = name == null ? null : Base.From<Transaction>(self).Edit(new string(name));
            return element == null ? null : element.Pointer<IInterface>();
        }

        /// <summary>
        /// 0 on success, -1 when there is no element of that name.
        /// </summary>
        public static int remove(ITransaction* self, sbyte* name)
        {
            Transaction transaction = Base.From<Transaction>(self);
            if (name == null || transaction.Find(new string(name)) == null)
            {
                return -1;
            }
            transaction.Changes[new string(name)] = null;
            return 0;
        }

        public static sbyte* get_element_type_name(ITransaction* self, sbyte* name)
        {
            Element element = name == null ? null : Base.From<Transaction>(self).Find(new string(name));
            return element == null ? null : CStrings.Intern(element.TypeName);
        }

        /// <summary>
        /// 0 on success, -3 when the transaction is already closed.
        /// </summary>
        public static int commit(ITransaction* self)
        {
            Transaction transaction = Base.From<Transaction>(self);
            if (!transaction.Open)
            {
                return -3;
            }
            foreach (KeyValuePair<string, Element> change in transaction.Changes)
            {
                if (change.Value == null)
                {
                    transaction.Scope.Elements.Remove(change.Key);
                }
                else
                {
                    transaction.Scope.Elements[change.Key] = change.Value;
                }
            }
            transaction.Changes.Clear();
            transaction.Open = false;
            return 0;
        }

        public static void abort(ITransaction* self)
        {
            Transaction transaction = Base.From<Transaction>(self);
            transaction.Changes.Clear();
            transaction.Open = false;
        }

        public static bool is_open(ITransaction* self)
        {
            return Base.From<Transaction>(self).Open;
        }
    }
}
