using System;
using System.Collections;
using System.Drawing;
using System.IO;
using NorveBex.Data.UserData;
using solmerel.NET.Serialisation.AltSerialize;
using Xunit;

namespace NorveBex.Tests
{
    public class SerializerTests
    {
        static SerializerTests()
        {
            Serializer.ChachePermanentTypeIDs(typeof(WebFont).Assembly);
        }

        static object RoundTrip(object value)
        {
            return Serializer.Deserialize(Serializer.Serialize(value));
        }

        [Fact]
        public void ValuesComeBackWithTheirExactTypes()
        {
            var table = new Hashtable
            {
                { "font", WebFont.Georgia }, { "names", new[] { "a", null, "c" } }, { "list", new ArrayList { 1L, 2.5 } },
                { "color", Color.FromArgb(10, 20, 30) }, { "size", new Size(3, 4) }, { "point", new Point(-1, 2) },
                { "byte", (byte)7 }, { "sbyte", (sbyte)-7 }, { "float", 1.5f }, { "style", FontStyle.Italic }, { "none", null },
                { "unset", default(DateTime) }, { "utc", new DateTime(2026, 12, 17, 9, 30, 0, DateTimeKind.Utc) },
            };

            var back = (Hashtable)RoundTrip(table);

            var font = (WebFont)back["font"];
            Assert.Equal(WebFont.Georgia.Value, font.Value);
            Assert.Equal(WebFont.Georgia.Font, font.Font);
            Assert.Equal(new[] { "a", null, "c" }, (string[])back["names"]);
            Assert.Equal(new object[] { 1L, 2.5 }, ((ArrayList)back["list"]).ToArray());
            Assert.Equal(Color.FromArgb(10, 20, 30), (Color)back["color"]);
            Assert.Equal(new Size(3, 4), (Size)back["size"]);
            Assert.Equal(new Point(-1, 2), (Point)back["point"]);
            Assert.Equal((byte)7, (byte)back["byte"]);
            Assert.Equal((sbyte)-7, (sbyte)back["sbyte"]);
            Assert.Equal(1.5f, (float)back["float"]);
            Assert.Equal(FontStyle.Italic, (FontStyle)back["style"]);
            Assert.True(back.ContainsKey("none"));
            Assert.Null(back["none"]);
            Assert.Equal(default(DateTime), (DateTime)back["unset"]);
            Assert.Equal(DateTimeKind.Utc, ((DateTime)back["utc"]).Kind);
            Assert.Equal(new DateTime(2026, 12, 17, 9, 30, 0), (DateTime)back["utc"]);
        }

        [Fact]
        public void TrailingZeroPaddingIsIgnored()
        {
            byte[] data = Serializer.Serialize(new ArrayList { "x", 3 });
            Array.Resize(ref data, data.Length + 4096);

            Assert.Equal(new object[] { "x", 3 }, ((ArrayList)Serializer.Deserialize(data)).ToArray());
        }

        [Fact]
        public void SharedAndSelfReferencesStayOneObject()
        {
            var shared = new ArrayList { "s" };
            var list = new ArrayList { shared, shared };
            list.Add(list);

            var back = (ArrayList)RoundTrip(list);

            Assert.Same(back[0], back[1]);
            Assert.Same(back, back[2]);
        }

        [Fact]
        public void UnknownPermanentTypeIdThrowsWithItsId()
        {
            byte[] data = Serializer.Serialize(WebFont.Arial);
            Assert.Equal(20013, BitConverter.ToInt32(data, 1));
            BitConverter.GetBytes(20099).CopyTo(data, 1);

            var ex = Assert.Throws<MissingPermanentCachedTypeItemException>(() => Serializer.Deserialize(data));
            Assert.Equal(20099, ex.CacheID);
        }

        [Fact]
        public void CutOffDataThrowsAltSerializeException()
        {
            byte[] data = Serializer.Serialize(new ArrayList { "x", 3 });
            Array.Resize(ref data, data.Length - 5);

            Assert.Throws<AltSerializeException>(() => Serializer.Deserialize(data));
        }

        static void Delete(UserProfile profile)
        {
            // without MONO_IOMAP the backslash paths are siblings named "<id>\…"
            foreach (string entry in Directory.GetFileSystemEntries(UserProfileColl.ProfilesPath, profile.Info.ID + "*"))
                if (entry == profile.ProfilePath || entry.StartsWith(profile.ProfilePath + "\\"))
                    if (Directory.Exists(entry)) Directory.Delete(entry, true); else File.Delete(entry);
        }

        // These need NorveBex.Core (ErrorMessages, XMLExecuter, LanguageResources, ActivcationType, FileBuffer),
        // UIDGenerator, MessageBoxEx and TeleprompterMode.Center.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SavedProfileReadsBackWithEqualValues(bool encrypt)
        {
            var info = new ProfileInfo("Anna", "Job", "anna@example.org", UserProfileColl.GetInstance.CreateProfileID());
            var profile = new UserProfile(info);
            try
            {
                info.DocumentName = "cv.pdf";
                info.FTPData.Host = "127.0.0.1";
                info.FTPData.Port = 2121;
                info.TeleprompterSettings = new TeleprompterSettings(false, solmerel.NET.Common.Controls.Teleprompter.TeleprompterMode.Docked,
                    40, Color.Red, Color.FromArgb(1, 2, 3), -5, new Size(300, 200), new Point(10, 20));
                info.ResumeData.AttachmentList.Add("cert.pdf");
                info.ResumeData.TemplateDataColl.Add(4, new TemplateData(4, WebFont.CourierNew, 9, Color.Blue, Color.White, Color.Black, "de"));
                info.ResumeData.SelectedTemplate = 4;
                profile.AppCollection.Files.Add(new ApplicationPart("Intro", "Hallo") { Order = 1, Length = 250, Compressed = true, ID = 77, Bytes = 4096, FrameRate = 25, EncFileType = EncodeFileType.FLV });
                profile.AppCollection.Files.Add(new ApplicationPart("Skills", ""));
                profile.NesessaryData.FillLanguages("de", new[] { "Titel", "Name" });
                profile.NesessaryData.FillAppExamples("en", new[] { "Intro|intro.txt" });

                string path = profile.ProfilePath + @"\UserData.cvo";
                Assert.True(encrypt ? NorveBex.Data.Serializer.Serialize(path, profile, true) : profile.Save());
                object data;
                Assert.True(NorveBex.Data.Serializer.DeSerialize(path, out data, encrypt));
                var back = (UserProfile)data;

                Assert.Equal(profile.ToString(), back.ToString());
                Assert.Equal("cv.pdf", back.Info.DocumentName);
                Assert.Equal("127.0.0.1", back.Info.FTPData.Host);
                Assert.Equal(2121, back.Info.FTPData.Port);
                var t = back.Info.TeleprompterSettings;
                Assert.Equal(new object[] { false, solmerel.NET.Common.Controls.Teleprompter.TeleprompterMode.Docked, (byte)40, Color.Red, Color.FromArgb(1, 2, 3), (sbyte)-5, new Size(300, 200), new Point(10, 20) },
                    new object[] { t.DisplayHighlighter, t.Mode, t.FontSize, t.ContentForeColor, t.ContentBackColor, t.ScrollSpeed, t.FormSize, t.FormLocation });
                Assert.Equal("cert.pdf", back.Info.ResumeData.AttachmentList[0]);
                var template = back.Info.ResumeData.CurrentTemplateData;
                Assert.Equal(WebFont.CourierNew.Value, template.WebFont.Value);
                Assert.Equal(new object[] { (byte)9, Color.Blue, "de" }, new object[] { template.WebFontSize, template.TitleBackgroundColor, template.ResourceName });
                var part = back.AppCollection.Files["Intro"];
                Assert.Equal(new object[] { "Hallo", (byte)1, 250, true, 77L, 4096L, 25.0, EncodeFileType.FLV },
                    new object[] { part.Notes, part.Order, part.Length, part.Compressed, part.ID, part.Bytes, part.FrameRate, part.EncFileType });
                Assert.Equal(2, back.AppCollection.Files.Count);
                Assert.Equal(new[] { "Titel", "Name" }, (string[])back.NesessaryData.Languages["de"]);
                Assert.Equal("intro.txt", ((ApplicationExamples)back.NesessaryData.AppExamples["en"])[0].Contend);

                // the unused end of the read buffer is padding already; more zeros still read
                File.SetAttributes(path, FileAttributes.Normal);
                if (!encrypt)
                    using (var fs = new FileStream(path, FileMode.Append)) fs.Write(new byte[5000], 0, 5000);
                Assert.True(NorveBex.Data.Serializer.DeSerialize(path, out data, encrypt));
            }
            finally
            {
                Delete(profile);
            }
        }

        [Fact]
        public void CheckFileAvailabilityKeepsPartsWhoseRecordingExists()
        {
            var profile = new UserProfile(new ProfileInfo("B", "P", "b@example.org", UserProfileColl.GetInstance.CreateProfileID()));
            try
            {
                profile.AppCollection.Files.Add(new ApplicationPart("Intro", "") { Length = 100 });
                File.WriteAllBytes(profile.WorkingDir.RecordDirectory + "Intro.wmv", new byte[1]);

                Assert.Null(profile.CheckFileAvailability());
                Assert.Equal(100, profile.AppCollection.Files["Intro"].Length);
            }
            finally
            {
                Delete(profile);
            }
        }

        [Fact]
        public void PartSavedWithoutEncodingTypeLoads()
        {
            var info = new System.Runtime.Serialization.SerializationInfo(typeof(ApplicationPart), new System.Runtime.Serialization.FormatterConverter());
            var part = new ApplicationPart(info, new System.Runtime.Serialization.StreamingContext());

            Assert.Equal(EncodeFileType.none, part.EncFileType);
        }

        [Fact]
        public void TemplateDataEnumeratorKeysByNumber()
        {
            var coll = new TemplateDataColl();
            coll.Add(4, new TemplateData(4, WebFont.Arial, 9, Color.Blue, Color.White, Color.Black, "de"));
            var en = (IDictionaryEnumerator)coll.GetEnumerator();

            Assert.True(en.MoveNext());
            Assert.Equal(4, en.Key);
        }
    }
}
