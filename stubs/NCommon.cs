// Stand-in for the maker's player API types: the enums and interfaces that the recorder
// implements or passes on, the annotation it fills, and the property container that keeps
// values per (container, property). Interfaces hold only the members that the timeline and
// XML stand-ins call.

using System.Collections.Generic;

namespace NCommon
{
    public enum TProperty { }

    public enum TEventCall { }

    public enum TEventCallback { }

    public enum TError { }

    public enum TAVQTrackType { }

    public enum TAnnotationType { }

    public enum TAnnotationState { }

    public enum TAnnotationCallType { }

    public sealed class TimelineInfo
    {
    }

    public interface IAnnotation
    {
    }

    /// <summary>
    ///     An annotation of the timeline: the media file or a caption.
    /// </summary>
    public sealed class CAnnotation : IAnnotation
    {
        public TAVQTrackType iAVQTrackType;
        public string iData;
        public string iFilename;
        public short iGuiSlot;
        public short iId;
        public string iLabel;
        public int iPeriod;
        public long iSeekPosition;
        public long iStartPos;
        public TAnnotationState iState;
        public List<string> iSubtitles;
        public TAnnotationType iType;
    }

    public interface IPropertyContainer<TKey>
    {
        T GetProperty<T>( TKey iProperty, uint iContainer );
    }

    public interface IPlayerApi
    {
        void EventCall( TEventCall iEventCall );
    }

    public interface IPlayerApiTimeline : IPropertyContainer<TProperty>
    {
    }

    public interface IPlayerApiXml : IPlayerApi, IPropertyContainer<TProperty>
    {
        List<IAnnotation> GetTimelineAnnotations();
    }

    /// <summary>
    ///     Values per container and property; container 0 is the default one.
    /// </summary>
    public sealed class PropertyContainer<TKey>
    {
        private readonly Dictionary<KeyValuePair<uint, TKey>, object> values = new Dictionary<KeyValuePair<uint, TKey>, object>();
        private uint lastContainer;

        public bool TryGetProperty<T>( TKey iProperty, uint iContainer, ref T oValue )
        {
            lock ( values )
            {
                object value;
                if ( !values.TryGetValue( new KeyValuePair<uint, TKey>( iContainer, iProperty ), out value ) || !( value is T ) )
                    return false;

                oValue = (T)value;
                return true;
            }
        }

        public T GetProperty<T>( TKey iProperty, uint iContainer )
        {
            T value = default( T );
            if ( !TryGetProperty( iProperty, iContainer, ref value ) )
                throw new KeyNotFoundException( "No property " + iProperty + " in container " + iContainer );

            return value;
        }

        public void SetProperty<T>( TKey iProperty, T iValue, uint iContainer )
        {
            lock ( values )
                values[new KeyValuePair<uint, TKey>( iContainer, iProperty )] = iValue;
        }

        /// <summary>
        ///     A new container.
        /// </summary>
        public uint GetPropertyContainer()
        {
            lock ( values )
                return ++lastContainer;
        }
    }
}
