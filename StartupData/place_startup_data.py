#!/usr/bin/env python3
"""Places what one SYDAFEN program opens, after its build (called by StartupData.targets).

    python3 place_startup_data.py <BaseStation|Mobile> <exe folder> <data root>

Beside the exe: App.config (Mobile also as App.Config, the name its log4net set-up opens), the JSON
schemas, and Mobile's GPS position file. In the data folder (AppDataPath): the catalogues, BvrFilter.txt,
CannedNotes.txt, the lookup database made from Lookup.sql, the empty domain database, the report layouts,
and on a fresh BaseStation folder the sample site in the host download folder. Files the programs change
(catalogues, notes, filter) are placed only when missing; the lookup database is remade when Lookup.sql is
newer. Every path below the data folder comes from the relative-path keys of the program's App.config.

Data root layout: <root>/BaseStation is BaseStation's AppDataPath; <root>/Handheld holds the handheld's
files (HandheldBasePath), <root>/Handheld/SYDAFEN is BaseStation's HandheldDataDirectory and Mobile's
AppDataPath. HandheldFolder is "/", so device paths are the same paths here (stubs/System.Devices).
"""
import glob
import os
import shutil
import sqlite3
import sys
import xml.etree.ElementTree as ET

HERE = os.path.dirname(os.path.abspath(__file__))


def sub(base, relative):
    return os.path.join(base, *relative.replace('\\', '/').strip('/').split('/'))


def copy(source, target, only_if_missing=True):
    if only_if_missing and os.path.exists(target):
        return False
    os.makedirs(os.path.dirname(target), exist_ok=True)
    shutil.copyfile(source, target)
    return True


def make_lookup(sql_path, target):
    if os.path.exists(target) and os.path.getmtime(target) >= os.path.getmtime(sql_path):
        return
    os.makedirs(os.path.dirname(target), exist_ok=True)
    temporary = target + '.new'
    if os.path.exists(temporary):
        os.remove(temporary)
    with open(sql_path, encoding='utf-8') as f, sqlite3.connect(temporary) as connection:
        connection.executescript(f.read())
    connection.close()
    os.replace(temporary, target)


def make_empty(target):
    # An SQLite file with no tables: the program copies it for each new site and ValidateRepository
    # (the ORM's AddType) makes the tables.
    if os.path.exists(target):
        return
    os.makedirs(os.path.dirname(target), exist_ok=True)
    connection = sqlite3.connect(target)
    connection.execute('PRAGMA user_version = 1')
    connection.commit()
    connection.close()


def main(program, exe_dir, data_root):
    exe_dir, data_root = os.path.abspath(exe_dir), os.path.abspath(data_root)
    with open(os.path.join(HERE, program, 'App.config'), encoding='utf-8') as f:
        template = f.read()
    settings = {e.get('key'): e.get('value') for e in ET.fromstring(template.encode('utf-8')).find('appSettings')}
    handheld = os.path.join(data_root, 'Handheld')
    handheld_data = os.path.join(handheld, 'SYDAFEN')
    app_data = handheld_data if program == 'Mobile' else os.path.join(data_root, program)

    config = (template.replace('@ApplicationDirectory@', exe_dir)
              .replace('@AppDataPath@', app_data)
              .replace('@HandheldBasePath@', handheld)
              .replace('@HandheldDataDirectory@', handheld_data))
    os.makedirs(exe_dir, exist_ok=True)
    for name in (['App.config', 'App.Config'] if program == 'Mobile' else ['App.config']):
        with open(os.path.join(exe_dir, name), 'w', encoding='utf-8') as f:
            f.write(config)
    for key in ('JsonSchemaRelativePath', 'GroundCallSchemaRelativePath') if program == 'BaseStation' else ():
        copy(os.path.join(HERE, 'Schemas', os.path.basename(settings[key])), sub(exe_dir, settings[key]), False)
    if settings.get('GpsPositionFile'):
        copy(os.path.join(HERE, program, settings['GpsPositionFile']), os.path.join(exe_dir, settings['GpsPositionFile']), False)

    databases = sub(app_data, settings['DatabasesDirectoryRelativePath'])
    fresh = copy(os.path.join(HERE, 'Data', 'Metadata.xml'), sub(databases, settings['MetadataDatabaseRelativePath']))
    copy(os.path.join(HERE, 'Data', 'GroundCallProjects.xml'), sub(databases, settings['GroundCallProjectsDatabaseRelativePath']))
    copy(os.path.join(HERE, 'Data', 'BvrFilter.txt'), os.path.join(databases, 'BvrFilter.txt'))
    copy(os.path.join(HERE, 'Data', 'CannedNotes.txt'), os.path.join(sub(app_data, settings['DocumentsDirectoryRelativePath']), 'CannedNotes.txt'))
    make_lookup(os.path.join(HERE, 'Lookup.sql'), sub(databases, settings['LookupDatabaseRelativePath']))
    make_empty(sub(databases, settings['EmptyDomainDatabaseRelativePath']))

    if program == 'BaseStation':
        os.makedirs(handheld, exist_ok=True)
        assets = sub(app_data, settings['ReportAssetsDirectoryRelativePath'])
        for report in glob.glob(os.path.join(HERE, 'Reports', '*.rpt')):
            target = os.path.join(assets, os.path.basename(report))
            if not os.path.exists(target) or os.path.getmtime(target) < os.path.getmtime(report):
                copy(report, target, False)
        if fresh:
            for sample in glob.glob(os.path.join(HERE, 'Sample', '*.json')):
                copy(sample, os.path.join(sub(app_data, settings['DownloadZipFileDirectoryRelativePath']), os.path.basename(sample)))
    print('SYDAFEN %s: App.config in %s, data folder %s' % (program, exe_dir, app_data))


if __name__ == '__main__':
    main(*sys.argv[1:4])
