/*
 * Combines several storers and sends every Store, Retrieve and Release to the most recently added
 * one that reports a context. It throws InvalidOperationException when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Core.Utilities;

namespace Foundation.Core.Storage
{
    public class MultipleStorer : Storer
    {
        private IList<Storer> _storers = new List<Storer>();

        public void Add(Storer storer)
        {
            // Duplicates are judged by runtime type alone, so a second ThreadStorer with a
            // different prefix is ignored.
            if (_storers.ToList().Any(s => s.GetType() == storer.GetType()))
            {
                return;
            }

            _storers.Add(storer);
        }

        public override void Store<T>(T toStoreObject)
        {
            FirstWithContext().Store(toStoreObject);
        }

        private Storer FirstWithContext()
        {
            // On an IList this is LINQ's Reverse, which leaves the list unchanged. If a
            // ThreadStorer and then a DomainStorer were added, the DomainStorer is tried first.
            var result = _storers.Reverse().FirstOrDefault(s => s.HasContext);

            if (result == null)
            {
                throw new InvalidOperationException("Não há um contexto registrado para esta chamada.");
            }

            return result;
        }

        public override T Retrieve<T>()
        {
            return FirstWithContext().Retrieve<T>();
        }

        public override void Release<T>()
        {
            FirstWithContext().Release<T>();
        }
    }
}
