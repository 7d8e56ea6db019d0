/*
 * Comment-specific EntityUpdates whose main constructor hands the new instance to a
 * ContinuousPersister as a source.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.LocalStorage;

namespace Galrevio.Wunderlist.Business
{
  public class CommentUpdates : EntityUpdates<Comment>
  {
    public CommentUpdates(ContinuousPersister persister)
    {
      persister.AddSource(this);
    }

    /// <summary>
    /// Parameterless constructor skips persister registration.
    /// </summary>
    [Obsolete("For unit tests.")]
    public CommentUpdates() : base() {}
  }
}
