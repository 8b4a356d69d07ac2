/*
 * Converts ground-call data between JSON transfer files and domain `Site` objects. Import reads a
 * JSON file from the configured import directory and turns each sample site into a `Site` carrying
 * the chosen project's values. It then replaces that site's database through the domain processor.
 * Export maps sites to sample sites and writes the JSON to a directory. The constructor opens the
 * ground-call projects database named in settings but does not keep the repository.
 */
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;
using System.IO;

namespace SYDAFEN.BaseStation.Proxy.Mapping
{
    public class GroundCallFileTransferConverter : IGroundCallFileTransferConverter
    {
        private readonly IGroundCallJsonConverter _groundCallJsonConverter;
        private readonly IMapper _mapper;
        private readonly IDomainProcessor _processor;
        private readonly ISettings _settings;

        public GroundCallFileTransferConverter(IGroundCallProjectRepository groundCallProjectRepository, IMapper mapper,
            IDomainProcessor processor, ISettings settings, string appDirectory)
        {
            _mapper = mapper;
            _processor = processor;
            _settings = settings;

            // The JSON converter comes from the injector, with `appDirectory` supplied as the
            // constructor parameter named "appDirectory".
            _groundCallJsonConverter =
                Injector.Resolve<IGroundCallJsonConverter>(Injector.IsParameter(appDirectory, "appDirectory"));

            groundCallProjectRepository.Open(_settings.GroundCallProjectsDatabase);
        }

        public void ImportGroundCalls(string groundCallFile, GroundCallProject groundCallProject)
        {
            var fileText = File.ReadAllText(Path.Combine(_settings.GroundCallImportDirectory, groundCallFile));
            var groundCallFileTransfer = _groundCallJsonConverter.FromJson(fileText);

            groundCallFileTransfer.SampleSites.ForEach(ss =>
            {
                var site = _mapper.Map<Site>(ss);
                // The project is mapped onto the same instance after the sample site, so
                // project-level values are layered over the site mapped from the file.
                _mapper.Map(groundCallProject, site);

                // A null path leaves only the save step to run; delete and validate are both
                // skipped.
                var path = _processor.DatabasePath(site);

                // delete existing database
                if (path != null)
                {
                    _processor.DeleteDatabase(path, true);
                }

                // save database
                _processor.SaveDatabases(new[] { site });

                // validate so transfers don't fail
                if (path != null)
                {
                    // Validation runs after the save so it checks the database just written, not
                    // the deleted one.
                    _processor.ValidateGroundCall(path);
                }
            });
        }

        /// <summary>
        /// The directory is created if missing and any existing file at the combined path is
        /// overwritten; the full path written is returned.
        /// </summary>
        public string SaveGroundCallFileTransfer(GroundCallFileTransfer groundCallFileTransfer, string directoryPath, string filePath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            var json = _groundCallJsonConverter.ToJson(groundCallFileTransfer, true);
            var path = Path.Combine(directoryPath, filePath);
            File.WriteAllText(path, json);

            return path;
        }

        /// <summary>
        /// Sample sites are added in input order, one per site; an empty sequence yields a transfer
        /// whose `SampleSites` list is empty but not null.
        /// </summary>
        public GroundCallFileTransfer ToGroundCallFileTransfer(IEnumerable<Site> sites)
        {
            var groundCallFileTransfer = new GroundCallFileTransfer
            {
                SampleSites = new List<SampleSite>(),
            };

            sites.ForEach(site =>
            {
                var sampleSite = _mapper.Map<SampleSite>(site);
                groundCallFileTransfer.SampleSites.Add(sampleSite);
            });

            return groundCallFileTransfer;
        }
    }
}
