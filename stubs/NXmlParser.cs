// Stand-in for the maker's content XML writer. On a worker thread it writes the player's
// timeline annotations to the player's output file (property 27), copies each media file
// beside it, and then tells the player with the output-finished event (14).

using System.IO;
using System.Threading;
using System.Xml;
using NCommon;

namespace NXmlParser
{
    /// <summary>
    ///     Writes the content XML.
    /// </summary>
    public sealed class CXmlParser
    {
        private const TProperty OutputFileProperty = (TProperty)27;
        private const TEventCall XmlOutputFinishedEvent = (TEventCall)14;

        private readonly IPlayerApiXml player;
        private TEventCall eventCall;

        public CXmlParser( IPlayerApiXml player )
        {
            this.player = player;
        }

        /// <summary>
        ///     The event that this parser carries out.
        /// </summary>
        public void SetEventCall( TEventCall iEventCall )
        {
            eventCall = iEventCall;
        }

        /// <summary>
        ///     Starts writing the content.
        /// </summary>
        public void EventCall()
        {
            var worker = new Thread( Write );
            worker.IsBackground = true;
            worker.Start();
        }

        private void Write()
        {
            string output = player.GetProperty<string>( OutputFileProperty, 0u );
            string folder = Path.GetDirectoryName( Path.GetFullPath( output ) );
            var settings = new XmlWriterSettings { Indent = true };
            using ( XmlWriter writer = XmlWriter.Create( output, settings ) )
            {
                writer.WriteStartElement( "content" );
                writer.WriteAttributeString( "event", ( (int)eventCall ).ToString() );
                foreach ( CAnnotation annotation in player.GetTimelineAnnotations() )
                {
                    writer.WriteStartElement( "annotation" );
                    writer.WriteAttributeString( "id", annotation.iId.ToString() );
                    writer.WriteAttributeString( "type", ( (int)annotation.iType ).ToString() );
                    writer.WriteAttributeString( "track", ( (int)annotation.iAVQTrackType ).ToString() );
                    writer.WriteAttributeString( "slot", annotation.iGuiSlot.ToString() );
                    writer.WriteAttributeString( "state", ( (int)annotation.iState ).ToString() );
                    writer.WriteAttributeString( "start", annotation.iStartPos.ToString() );
                    writer.WriteAttributeString( "period", annotation.iPeriod.ToString() );
                    writer.WriteAttributeString( "seek", annotation.iSeekPosition.ToString() );
                    if ( !string.IsNullOrEmpty( annotation.iFilename ) )
                    {
                        string media = Path.GetFileName( annotation.iFilename );
                        File.Copy( annotation.iFilename, Path.Combine( folder, media ), true );
                        writer.WriteAttributeString( "file", media );
                    }

                    writer.WriteAttributeString( "label", annotation.iLabel ?? string.Empty );
                    writer.WriteString( annotation.iData ?? string.Empty );
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            player.EventCall( XmlOutputFinishedEvent );
        }
    }
}
