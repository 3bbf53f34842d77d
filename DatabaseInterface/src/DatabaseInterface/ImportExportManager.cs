/*
 * Exports and imports single custom programs as XML: one CustomProgram element whose attributes
 * hold the program's settings, with one Step child per step. Export writes culture-independent
 * values and enum names. Import reads them back, resolving volume and tip spacing against the
 * lists given to the constructor, and creates each step through StepTypes before the step reads
 * its own content. Any unreadable or unknown value ends the import with an exception, so no
 * partial program is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using BusinessObject;
using BusinessObject.CustomProgram;

namespace DatabaseInterface
{
    /// <summary>
    /// Writes one custom program with its steps to an XML file and reads it back. The file names the
    /// volume type by its volume and the tip spacing type by its channels and range, which are resolved
    /// against the shared volume and pipette types; each step writes and reads its own values.
    /// </summary>
    public class ImportExportManager
    {
        /// <summary>
        /// Format of the files written; a step reads older files by the version they record.
        /// </summary>
        public static readonly Version FileVersion = new Version(1, 0, 0, 0);

        /// <summary>
        /// Held by reference, not copied.
        /// </summary>
        private readonly List<VolumeType> _volumeTypes;
        private readonly List<PipetteType> _pipetteTypes;

        public ImportExportManager(List<VolumeType> volumeTypes, List<PipetteType> pipetteTypes)
        {
            _volumeTypes = volumeTypes;
            _pipetteTypes = pipetteTypes;
        }

        public void ExportCustomProgram(string path, CustomProgram customProgram)
        {
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("CustomProgram");
                writer.WriteAttributeString("FileVersion", FileVersion.ToString());
                writer.WriteAttributeString("Name", customProgram.Name);
                // VolumeType must be set, because its volume is the file's only link to the volume
                // type; XmlConvert keeps decimal and boolean text independent of the culture.
                writer.WriteAttributeString("Volume", XmlConvert.ToString(customProgram.VolumeType.Volume));
                // Tip spacing is written only when present; import checks TipSpacingChannels to
                // decide whether to read all three values.
                if (customProgram.TipSpacingType != null)
                {
                    writer.WriteAttributeString("TipSpacingChannels", XmlConvert.ToString(customProgram.TipSpacingType.Channels));
                    writer.WriteAttributeString("TipSpacingMin", XmlConvert.ToString(customProgram.TipSpacingType.SpacingMin));
                    writer.WriteAttributeString("TipSpacingMax", XmlConvert.ToString(customProgram.TipSpacingType.SpacingMax));
                }

                // Enums are written by name and read back by name through Enum.
                writer.WriteAttributeString("Generation", customProgram.Generation.ToString());
                writer.WriteAttributeString("Mode", customProgram.Mode.ToString());
                writer.WriteAttributeString("AssistVersion", customProgram.AssistVersion.ToString());
                writer.WriteAttributeString("PipetteId", customProgram.PipetteId.ToString());
                writer.WriteAttributeString("IsAssistCustomProgram", XmlConvert.ToString(customProgram.IsAssistCustomProgram));
                writer.WriteAttributeString("ExtendedVolume", XmlConvert.ToString(customProgram.ExtendedVolume));
                foreach (var step in customProgram.Steps)
                {
                    writer.WriteStartElement("Step");
                    writer.WriteAttributeString("ActionId", step.ActionId.ToString());
                    // Each step writes its own attributes or content between the Step start and
                    // end tags.
                    step.WriteXml(writer);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// A new program (no database id, no owner) as the file describes it. A file that is no program
        /// file, or names a volume type, tip spacing or step that is unknown, throws InvalidDataException
        /// (or XmlException/FormatException for broken XML and values).
        /// </summary>
        public CustomProgram ImportCustomProgram(string path)
        {
            using (var reader = XmlReader.Create(path))
            {
                // MoveToContent skips the XML declaration, comments and whitespace, so the test
                // sees the root element.
                if (reader.MoveToContent() != XmlNodeType.Element || reader.Name != "CustomProgram")
                {
                    throw new InvalidDataException($"{path} is no custom program file.");
                }

                var fileVersion = new Version(reader.GetAttribute("FileVersion") ?? "0.0.0.0");
                var volume = XmlConvert.ToDecimal(Attribute(reader, "Volume"));
                var program = new CustomProgram();
                program.BeginLoadData();
                program.Name = Attribute(reader, "Name");
                // Volumes are compared as decimals, so 10 in the file matches a volume type of
                // 10.0.
                program.VolumeType = _volumeTypes.FirstOrDefault(v => v.Volume == volume) ?? throw new InvalidDataException($"Unknown volume {volume} in {path}.");
                if (reader.GetAttribute("TipSpacingChannels") != null)
                {
                    var channels = XmlConvert.ToInt32(Attribute(reader, "TipSpacingChannels"));
                    var min = XmlConvert.ToDecimal(Attribute(reader, "TipSpacingMin"));
                    var max = XmlConvert.ToDecimal(Attribute(reader, "TipSpacingMax"));
                    // Searches the tip spacing types of all pipette types, skipping null ones; the
                    // first with the same channels, minimum and maximum wins.
                    program.TipSpacingType = _pipetteTypes.Select(p => p.TipSpacingType)
                        .FirstOrDefault(t => t != null && t.Channels == channels && t.SpacingMin == min && t.SpacingMax == max)
                        ?? throw new InvalidDataException($"Unknown tip spacing in {path}.");
                }

                program.Generation = Enum<CustomProgramGeneration>(reader, "Generation");
                program.Mode = Enum<CustomProgramMode>(reader, "Mode");
                program.AssistVersion = Enum<CustomProgramAssistVersion>(reader, "AssistVersion");
                program.PipetteId = Enum<PipetteId>(reader, "PipetteId");
                program.IsAssistCustomProgram = XmlConvert.ToBoolean(Attribute(reader, "IsAssistCustomProgram"));
                program.ExtendedVolume = XmlConvert.ToBoolean(Attribute(reader, "ExtendedVolume"));

                // A self-closing root element has no steps and no end tag, so ReadStartElement and
                // ReadEndElement are both skipped for it.
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement();
                    // MoveToContent moves past the whitespace between steps, and the loop ends at
                    // the root's end tag. Each step's ReadXml must leave the reader after its own
                    // Step element, or the loop would read the same element again.
                    while (reader.MoveToContent() == XmlNodeType.Element)
                    {
                        // Any child element other than Step ends the import.
                        var actionId = reader.Name == "Step" ? Enum<BusinessObject.CustomProgram.Step.ActionId>(reader, "ActionId") : throw new InvalidDataException($"Unexpected {reader.Name} in {path}.");
                        var step = StepTypes.Create(actionId) ?? throw new InvalidDataException($"Unknown step {actionId} in {path}.");
                        program.Steps.Add(step);
                        step.ReadXml(reader, fileVersion);
                    }

                    reader.ReadEndElement();
                }

                program.EndLoadData();
                return program;
            }
        }

        /// <summary>
        /// Turns a missing attribute into an InvalidDataException naming it, instead of passing
        /// null on.
        /// </summary>
        private static string Attribute(XmlReader reader, string name)
        {
            return reader.GetAttribute(name) ?? throw new InvalidDataException($"Attribute {name} is missing.");
        }

        private static T Enum<T>(XmlReader reader, string name) where T : struct
        {
            var text = Attribute(reader, name);
            // TryParse also accepts numbers, so IsDefined rejects a number that names no value.
            // Example: Mode "Foo" throws with the text "Unknown Mode Foo."
            return System.Enum.TryParse(text, out T value) && System.Enum.IsDefined(typeof(T), value) ? value : throw new InvalidDataException($"Unknown {name} {text}.");
        }
    }
}
