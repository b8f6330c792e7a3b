/* Données d'exemple de la bibliothèque Belnotix.Classes.Parametres :
   une petite base serveur PARAMETRE_SERVEUR et la ligne de réglage de la base locale PARAMETRE
   (PARAM_CONNECTIONSTRING_SERVEUR, périmètre S), comme sur un poste installé.
   $(SERVEUR_CONNECTIONSTRING) est remplacé par la chaîne de connexion de la base serveur. */
create database PARAMETRE_SERVEUR
GO
use PARAMETRE_SERVEUR

create table UNITE_PROD (
    NUMUNITE bigint not null, ORGSA_IRIS varchar(5) null, ORGSA varchar(5) null, LIBELLE varchar(100) null,
    ADR1 varchar(100) null, ADR2 varchar(100) null, ADR3 varchar(100) null, ADR4 varchar(100) null,
    CP varchar(5) null, VILLE_CEDEX varchar(50) null, COMMUNE varchar(50) null, TEL varchar(20) null, FAX varchar(20) null,
    EMAIL varchar(100) null, F_VALIDE bit null, CODECOFRAC varchar(20) null, NUMREGION bigint null, LIB_REGION varchar(100) null,
    NUMSOCIETE bigint null, LIB_SOCIETE varchar(100) null, CODEFILIALE varchar(2) null, LIB_FILIALE varchar(100) null,
    NUMUNITE_MERE bigint null, LIB_BASPAGE varchar(2000) null, NORESP varchar(5) null,
    constraint PK_UNITE_PROD primary key (NUMUNITE))

create table ACTEUR_BELNOTIX (
    CODEFILIALE varchar(2) not null, NOORDRE varchar(9) not null, ORGSA varchar(5) null, CIVILITE varchar(3) null,
    NOM varchar(30) null, PRENOM varchar(30) null, TEL varchar(20) null, TEL_PORTABLE varchar(20) null, FAX varchar(20) null,
    EMAIL varchar(100) null, DOMAINE varchar(30) null, USERNAME varchar(50) null, NUMUNITE bigint null,
    constraint PK_ACTEUR_BELNOTIX primary key (CODEFILIALE, NOORDRE))

create table VARIABLE (
    VARIABLE varchar(50) not null, PERIMETRE varchar(1) null, VAR_TYPE varchar(4) null, VAR_LONG int null, VAR_DEC int null,
    VALEUR_TXT varchar(2000) null, DEFAUT_TXT varchar(2000) null, CHOIX_TXT varchar(2000) null,
    VALEUR_BIT bit null, DEFAUT_BIT bit null, VALEUR_NUM real null, DEFAUT_NUM real null,
    VALEUR_DAT datetime null, DEFAUT_DAT datetime null, VALEUR_IMG image null, DEFAUT_IMG image null,
    constraint PK_VARIABLE primary key (VARIABLE))

create table LISTE_TABLE (NOM_TABLE varchar(20) not null, PROD bit not null, REF bit not null)

insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('VARIABLE', 1, 0)
insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('UNITE_PROD', 0, 1)
insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('ACTEUR_BELNOTIX', 0, 1)
insert into LISTE_TABLE (NOM_TABLE, PROD, REF) values ('LISTE_TABLE', 0, 1)

insert into UNITE_PROD (NUMUNITE, ORGSA_IRIS, ORGSA, LIBELLE, ADR1, ADR2, CP, VILLE_CEDEX, COMMUNE, TEL, FAX, F_VALIDE, NUMSOCIETE, LIB_SOCIETE, CODEFILIALE, LIB_BASPAGE, NORESP)
    values (101, 'PA1', 'PAR', 'Agence de Paris', 'Belnotix', '12 rue de la Paix', '75002', 'PARIS CEDEX 02', 'PARIS', '01 02 03 04 05', '01 02 03 04 06', 1, 651, 'Belnotix SA', 'S', 'Belnotix SA - Agence de Paris', '00042')
insert into UNITE_PROD (NUMUNITE, ORGSA_IRIS, ORGSA, LIBELLE, ADR1, ADR2, CP, VILLE_CEDEX, COMMUNE, TEL, F_VALIDE, NUMSOCIETE, LIB_SOCIETE, CODEFILIALE, NORESP)
    values (102, 'LY1', 'LYO', 'Agence de Lyon', '5 place Bellecour', null, '69002', 'LYON', 'LYON', '04 05 06 07 08', 1, 511, 'Belnotix SIS', 'AN', '00077')
insert into UNITE_PROD (NUMUNITE, ORGSA_IRIS, LIBELLE, CP, COMMUNE, F_VALIDE, NUMSOCIETE)
    values (103, 'NA1', 'Agence de Nantes (fermée)', '44000', 'NANTES', 0, 651)
insert into UNITE_PROD (NUMUNITE, ORGSA_IRIS, LIBELLE, CP, COMMUNE, F_VALIDE, NUMSOCIETE)
    values (104, 'BX1', 'Agence de Bordeaux (autre société)', '33000', 'BORDEAUX', 1, 999)

insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, CIVILITE, NOM, PRENOM, TEL, EMAIL, DOMAINE, USERNAME, NUMUNITE)
    values ('S', '00042', 'PAR', 'M.', 'MARTIN', 'Jean', '01 02 03 04 10', 'jean.martin@belnotix.example', 'BELNOTIX', 'jmartin', 101)
insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, CIVILITE, NOM, PRENOM, DOMAINE, USERNAME, NUMUNITE)
    values ('AN', '00042', 'PAR', 'M.', 'MARTIN', 'Jean', 'BELNOTIX', 'jmartin2', 101)
insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, CIVILITE, NOM, PRENOM, DOMAINE, USERNAME, NUMUNITE)
    values ('I', '00077', 'LYO', 'Mme', 'DURAND', 'Hélène', 'BELNOTIX', 'hdurand2', 102)
insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, CIVILITE, NOM, PRENOM, DOMAINE, USERNAME, NUMUNITE)
    values ('AN', '00077', 'LYO', 'Mme', 'DURAND', 'Hélène', 'BELNOTIX', 'hdurand', 102)
insert into ACTEUR_BELNOTIX (CODEFILIALE, NOORDRE, ORGSA, CIVILITE, NOM, PRENOM, DOMAINE, USERNAME)
    values ('I', '00088', 'LYO', 'M.', 'PETIT', 'Louis', 'BELNOTIX', 'lpetit')

insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('PARAM_CONNECTIONSTRING_SERVEUR', 'S', 'TXT', '$(SERVEUR_CONNECTIONSTRING)')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_DAT) values ('PARAM_DATEMAJ_SERVEUR', 'S', 'DATE', '2026-11-30 08:00:00')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_NUM) values ('PARAM_VERSION_BASE', 'S', 'NUM', 5)
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('CODEBASE', 'S', 'TXT', 'EXEMPLE')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('LISTE_SOCIETE', 'S', 'TXT', '3;511;651')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('BAS_DE_PAGE_SA', 'S', 'TXT', 'Belnotix SA - siège social')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('BAS_DE_PAGE_SIS', 'S', 'TXT', 'Belnotix SIS - siège social')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('BAS_DE_PAGE_INTER', 'S', 'TXT', 'Belnotix Inter - siège social')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('PORTAIL_EDITIQUE_URL_REFDOC', 'S', 'TXT', 'http://localhost/editique/refdoc/{0}')
insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('EDITIQUE_CENTRALISE_RAPSO', 'S', 'TXT', 'ORGSA=''PAR''')
GO
create database PARAMETRE
GO
use PARAMETRE

create table VARIABLE (
    VARIABLE varchar(50) not null, PERIMETRE varchar(1) null, VAR_TYPE varchar(4) null, VAR_LONG int null, VAR_DEC int null,
    VALEUR_TXT varchar(2000) null, DEFAUT_TXT varchar(2000) null, CHOIX_TXT varchar(2000) null,
    VALEUR_BIT bit null, DEFAUT_BIT bit null, VALEUR_NUM real null, DEFAUT_NUM real null,
    VALEUR_DAT datetime null, DEFAUT_DAT datetime null, VALEUR_IMG image null, DEFAUT_IMG image null,
    constraint PK_VARIABLE primary key (VARIABLE))

insert into VARIABLE (VARIABLE, PERIMETRE, VAR_TYPE, VALEUR_TXT) values ('PARAM_CONNECTIONSTRING_SERVEUR', 'S', 'TXT', '$(SERVEUR_CONNECTIONSTRING)')
