// Stand-in for the maker's timeline library: it keeps the annotation that each
// timeline-open event (20) hands over in property 30 of the event's container.

using System.Collections.Generic;
using NCommon;

namespace NTimeline
{
    /// <summary>
    ///     The timeline of the content being built.
    /// </summary>
    public sealed class CTimeline
    {
        private const TEventCall TimelineOpenEvent = (TEventCall)20;
        private const TProperty AnnotationProperty = (TProperty)30;

        private readonly IPlayerApiTimeline player;
        private readonly List<IAnnotation> annotations = new List<IAnnotation>();

        public CTimeline( IPlayerApiTimeline player )
        {
            this.player = player;
        }

        public void EventCall( TEventCall iEventCall, uint iContainer )
        {
            if ( iEventCall == TimelineOpenEvent )
                annotations.Add( player.GetProperty<CAnnotation>( AnnotationProperty, iContainer ) );
        }

        public List<IAnnotation> GetAnnotations()
        {
            return new List<IAnnotation>( annotations );
        }
    }
}
